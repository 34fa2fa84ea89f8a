/*
 * Declares the operations the repositories offer on posts, users, tags, comments and likes;
 * TagRepository implements ITag and UserRepository implements IUser.
 */
using System;
using System.Collections.Generic;

namespace ead_web_project.Models
{
    public interface IPost
    {
        Post GetPost(int id);
        List<Post> GetPostList();
        List<Post> GetPostList(string username);
        Boolean AddPost(Post p, List<Tag> t);
        bool IsPostLiked(int postId, int userId);
        bool DeletePost(int id);
    }

    public interface IUser
    {
        int GetUserId(string name);
    }

    public interface ITag
    {
        bool tagExists(string name);
        Tag AddTag(string name);
        Tag GetTag(string name);
    }

    public interface IComment
    {
        bool AddComment(Comment c);
        bool DeleteComment(int id);
    }

    public interface ILike
    {
        /// <summary>
        /// Nothing is returned, so whether the post ends up liked must be read back through
        /// IsPostLiked.
        /// </summary>
        void ToggleLike(int postId, int userId);
    }
}
