/*
 * Adds or removes Comment rows through its own database context and saves at once. Both methods
 * return true once saving completes.
 */
using System.Collections.Generic;
using System.Web;

namespace ead_web_project.Models
{
    public class CommentRepository : IComment
    {
        DatabaseEntities1 db = new DatabaseEntities1();

        public bool AddComment(Comment c)
        {
            db.Comments.Add(c);
            db.SaveChanges();
            return true;
        }

        public bool DeleteComment(int id)
        {
            // The comment is located by key before removal; Find returns null when no row has that
            // id.
            db.Comments.Remove(db.Comments.Find(id));
            db.SaveChanges();
            return true;
        }
    }
}
