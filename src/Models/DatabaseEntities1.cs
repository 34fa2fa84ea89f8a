/*
 * Defines the database context and the rows it stores. Users author posts through Post.AuthorID,
 * comments name their post by PostID, and posts and tags each list the other.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace ead_web_project.Models
{
    public class DatabaseEntities1 : DbContext
    {
        /// <summary>
        /// The name= form makes Entity Framework read the connection string under that name from
        /// the configuration file instead of treating the text as one.
        /// </summary>
        public DatabaseEntities1() : base("name=DatabaseEntities1") { }

        public virtual DbSet<Post> Posts { get; set; }
        public virtual DbSet<User> Users { get; set; }
        public virtual DbSet<Tag> Tags { get; set; }
        public virtual DbSet<Comment> Comments { get; set; }
    }

    public class Post
    {
        public int ID { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
        public DateTime Date { get; set; }
        public int AuthorID { get; set; }
        public virtual ICollection<Like> Likes { get; set; } = new HashSet<Like>();
        public virtual ICollection<Comment> Comments { get; set; } = new HashSet<Comment>();
        public virtual ICollection<Tag> Tags { get; set; } = new HashSet<Tag>();
    }

    public class User
    {
        public int ID { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Links User.Posts to the AuthorID property of Post, since the default naming would look
        /// for a key called UserID.
        /// </summary>
        [ForeignKey("AuthorID")]
        public virtual ICollection<Post> Posts { get; set; } = new HashSet<Post>();
    }

    public class Tag
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public virtual ICollection<Post> Posts { get; set; } = new HashSet<Post>();
    }

    public class Comment
    {
        public int ID { get; set; }
        public int PostID { get; set; }
        public string Content { get; set; }
    }

    public class Like
    {
        public int UserID { get; set; }
    }
}
