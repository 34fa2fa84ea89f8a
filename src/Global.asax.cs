/*
 * Sets up the MVC site at start-up: the default route, how PostController is built, and a user row
 * saved to the database.
 */
using ead_web_project.Controllers;
using ead_web_project.Models;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace ead_web_project
{
    public class MvcApplication : HttpApplication
    {
        protected void Application_Start()
        {
            RouteTable.Routes.MapRoute("Default", "{controller}/{action}/{id}", new { controller = "Post", action = "feed", id = UrlParameter.Optional });
            // Only PostController is built here; the resolver gives null for other types, so MVC
            // falls back to its own defaults for them.
            DependencyResolver.SetResolver(t => t == typeof(PostController) ? new PostController(new PostRepository(), new UserRepository()) : null, t => Enumerable.Empty<object>());
            DatabaseEntities1 db = new DatabaseEntities1();
            db.Users.Add(new User { ID = 5, Name = "editor" });
            db.SaveChanges();
        }
    }
}
