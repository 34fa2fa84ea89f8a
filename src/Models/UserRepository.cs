/*
 * Finds a user's ID by name, giving 0 when no user has that name.
 */
using System.Linq;

namespace ead_web_project.Models
{
    public class UserRepository : IUser
    {
        DatabaseEntities1 db = new DatabaseEntities1();

        public int GetUserId(string name)
        {
            return db.Users.FirstOrDefault(m => m.Name == name)?.ID ?? 0;
        }
    }
}
