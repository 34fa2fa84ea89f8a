/*
 * Flips whether a user likes a post. It adds a Like when the post has none from that user and
 * otherwise removes the first matching one, then saves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace ead_web_project.Models
{
    public class LikeRepository : ILike
    {
        DatabaseEntities1 db = new DatabaseEntities1();

        public void ToggleLike(int postId, int userId)
        {
            Post m = db.Posts.Find(postId);
            if (m.Likes.Where(l => l.UserID == userId).Count() == 0)
            {
                // The new Like is linked to the post by adding it to the post's collection.
                m.Likes.Add(new Like { UserID = userId });
            }
            else
            {
                m.Likes.Remove(m.Likes.Where(l => l.UserID == userId).First());
            }
            db.SaveChanges();
        }

    }

}
