/*
 * Looks up and creates tags by name through its own database context, saving each new tag at once.
 */
using System.Linq;

namespace ead_web_project.Models
{
    public class TagRepository : ITag
    {
        DatabaseEntities1 db = new DatabaseEntities1();

        public bool tagExists(string name)
        {
            return db.Tags.Any(m => m.Name == name);
        }

        public Tag AddTag(string name)
        {
            Tag t = db.Tags.Add(new Tag { Name = name });
            db.SaveChanges();
            return t;
        }

        public Tag GetTag(string name)
        {
            // First throws InvalidOperationException when no tag has this name.
            return db.Tags.First(m => m.Name == name);
        }
    }
}
