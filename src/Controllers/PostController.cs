/*
 * Serves the news feed pages: listing, viewing and searching posts by tag or author, creating and
 * deleting posts, liking, commenting and uploading images. Reads go through the injected IPost and
 * IUser. Likes, comments and tags go through repositories and a TagController that the class
 * builds itself. Every like, like check and new post uses the user id held in authoridentity.
 * Picture and upload URLs are built from baseUrl, which Initialize sets before an action runs.
 * Each write action then redirects to feed or viewPost, so the page reloads from the stores.
 */
using ead_web_project.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace ead_web_project.Controllers
{
    public class PostController : Controller
    {
        // GET: Post
        string baseUrl;
        /// <summary>
        /// Used as a plain object for looking up and creating tags, not reached through routing.
        /// </summary>
        TagController tag_c = new TagController(new TagRepository());
        /// <summary>
        /// User id given to likes, like checks and the author of saved posts; it is 5 for every
        /// request.
        /// </summary>
        int authoridentity = 5;
        IPost i;
        IUser u;
        ILike l = new LikeRepository();
        IComment c = new CommentRepository();
        public PostController(IPost i, IUser u)
        {
            this.i = i;
            this.u = u;
        }

        protected override void Initialize(RequestContext requestContext)
        {
            // base.Initialize must run first, because Request and Url are not set before it.
            base.Initialize(requestContext);
            //Assuming Iroot -- http://localhost:3534/ , need the static url to use as a path for images
            this.baseUrl = String.Format("{0}://{1}{2}", Request.Url.Scheme, Request.Url.Authority, Url.Content("~"));
        }

        public ActionResult feed()
        {
            ViewBag.Title = "News Feed";
            return View(i.GetPostList());
        }
        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult delete(int id)
        {

            i.DeletePost(id);
            return RedirectToAction("feed");

        }
        [HttpPost]
        public ActionResult searchByTag()

        {
            // The tag name comes from the request value "key". If GetTag throws, the tag counts as
            // not found, and the view gets an empty list with the error flag set.
            string tagName = Request["key"];
            List<Post> l = new List<Post>();
            Tag t = new Tag();
            bool b = false;
            ViewBag.Error = false;
            try
            {
                t = tag_c.GetTag(tagName);
            }
            catch (Exception)
            {
                b = true;
                ViewBag.Error = true;
                ViewBag.ErrorMessage = "Tag not found!";
            }
            // Totals are summed over all posts with the tag; for example, posts with 3 and 1 likes
            // give Likes = 4.
            if (!b)
            {
                l = t.Posts.ToList();
                ViewBag.Tag = tagName;

                int responses = 0;
                int likes = 0;
                foreach (Post x in l)
                {
                    likes = likes + x.Likes.Count();
                    responses = responses + x.Comments.Count();
                }
                ViewBag.Responses = responses;
                ViewBag.Likes = likes;

            }
            return View(l);
        }
        public ActionResult searchByAuthor(string id)
        {

            // id is the author's name. An unknown name gives an empty list and zero totals.
            List<Post> l = i.GetPostList(id);
            ViewBag.Author = id;
            int responses = 0;
            int likes = 0;
            foreach (Post x in l)
            {
                likes = likes + x.Likes.Count();
                responses = responses + x.Comments.Count();
            }
            ViewBag.Responses = responses;
            ViewBag.Likes = likes;
            // Profile pictures are named by user id; for example, id 7 gives baseUrl +
            // "7_profile_pic.jpg".
            ViewBag.Picture = baseUrl + u.GetUserId(id) + "_profile_pic.jpg";
            return View(l);
        }

        public ActionResult viewPost(int id)
        {
            ViewBag.Title = "Post";
            ViewBag.Picture = baseUrl + i.GetPost(id).AuthorID + "_profile_pic.jpg";
            // The view gets the CSS class "like-active-ead" only when the current user has already
            // liked this post.
            if (i.IsPostLiked(id, authoridentity))
            {
                ViewBag.isLiked = "like-active-ead";
            }
            else
            {
                ViewBag.isLiked = "";
            }
            return View(i.GetPost(id));
        }

        public ActionResult toggleLike(int id)
        {
            // Adds the user's like if it is absent and removes it if present, then reloads the
            // same post page.
            l.ToggleLike(id, authoridentity);
            return RedirectToAction("viewPost", new { id });
        }

        [HttpPost]
        public ActionResult addComment(Comment comment)
        {
            c.AddComment(comment);
            // The comment is bound from the form, so its PostID decides which post page reloads.
            return RedirectToAction("viewPost", new { id = comment.PostID });
        }

        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult deleteComment(int id, int postId)
        {
            c.DeleteComment(id);
            // postId is used only to pick the page to return to.
            return RedirectToAction("viewPost", new { id = postId });
        }

        /// <summary>
        /// Request validation is off for this action, so form fields that contain markup reach
        /// binding without a validation exception.
        /// </summary>
        [HttpPost]
        [ValidateInput(false)]
        public ActionResult savePost(Post p)
        {
            Tag t = null;
            List<Tag> taglist = new List<Tag>();
            String tags = Request["Tags"];
            // Splits the comma list, trims each part and drops blanks; for example, " news,
            // ,sport" gives ["news","sport"].
            String[] posttags = tags.Split(',').Select(x => x.Trim()).Where(x => x != "").ToArray();
            p.Date = DateTime.Now;
            p.AuthorID = authoridentity;

            //Add the Tags first
            foreach (var tag in posttags)
            {
                // Existing tags are fetched and reused, and new names are created, so the post
                // gets one Tag per listed name.
                if (tag_c.tagExists(tag) == false)
                {
                    t = tag_c.AddTag(tag);
                }
                else
                {
                    t = tag_c.GetTag(tag);
                }
                taglist.Add(t);
            }
            i.AddPost(p, taglist);
            return RedirectToAction("feed");
        }
        public ActionResult newPost()
        {
            ViewBag.Title = "Submit News";
            return View();
        }

        [HttpPost]
        public ActionResult uploadImage(HttpPostedFileBase file)
        {
            // GetFileName strips any directory part sent by the client, leaving only the name used
            // on disk.
            var fileName = System.IO.Path.GetFileName(file.FileName);
            var mimeType = MimeMapping.GetMimeMapping(fileName);
            if (!mimeType.StartsWith("image/", StringComparison.OrdinalIgnoreCase)
                || mimeType.Equals("image/svg+xml", StringComparison.OrdinalIgnoreCase))
            {
                return new HttpStatusCodeResult(400, "Only image files can be uploaded.");
            }
            var path = Server.MapPath("~/Files/");
            file.SaveAs(System.IO.Path.Combine(path, fileName));
            // Returns the public URL under a "location" key; for example, baseUrl + "Files/a.png".
            return Json(new { location = baseUrl + "Files/" + fileName }, JsonRequestBehavior.AllowGet);
        }
    }
}
