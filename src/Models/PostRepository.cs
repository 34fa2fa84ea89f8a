/*
 * Reads and writes Post rows through one database context per instance. Posts can be fetched by
 * id, all at once, or by author name. Adding, deleting and like checks go through the same
 * context, and changes are saved immediately.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace ead_web_project.Models
{
    public class PostRepository : IPost
    {
        DatabaseEntities1 db = new DatabaseEntities1();

        public Post GetPost(int id)
        {
            return db.Posts.Find(id);
        }


        public List<Post> GetPostList()
        {
            return (db.Posts.ToList());
        }


        public List<Post> GetPostList(string username)
        {
            // When no user has that name, the null-conditional chain yields an empty list. If
            // several users share a name, the first match is used.
            return db.Users.FirstOrDefault(m => m.Name == username)?.Posts.ToList() ?? new List<Post>();
        }


        public Boolean AddPost(Post p, List<Tag> t)
        {

            // Tags are attached before Add, so the post's tag links are saved together with the
            // post.
            p.Tags = t;
            db.Posts.Add(p);
            db.SaveChanges();
            return true;
        }

        public bool IsPostLiked(int postId, int userId)
        {

            if (db.Posts.Find(postId).Likes.Where(m => m.UserID == userId).Count() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool DeletePost(int id)
        {
            db.Posts.Remove(db.Posts.Find(id));
            db.SaveChanges();
            return true;
        }

    }
}
