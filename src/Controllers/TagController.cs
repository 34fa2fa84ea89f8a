/*
 * Wraps an ITag store with pass-through methods that check, add and fetch tags by name.
 * PostController calls them directly rather than through routing.
 */
using ead_web_project.Models;
using System.Web;
using System.Web.Mvc;

namespace ead_web_project.Controllers
{
    public class TagController : Controller
    {
        DatabaseEntities1 db = new DatabaseEntities1();
        ITag i;

        public TagController(ITag i)
        {
            this.i = i;
        }

        public bool tagExists(string tag)
        {
            return i.tagExists(tag);
        }

        public Tag AddTag(string tag)
        {
            return i.AddTag(tag);
        }

        public Tag GetTag(string tag)
        {
            return i.GetTag(tag);
        }
    }

}
