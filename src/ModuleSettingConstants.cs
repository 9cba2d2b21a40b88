/*
 * Holds the string key names for personalization settings, grouped into one nested static class
 * per content module. Each group pairs a show-flag key for a listing with a rows-per-page key for
 * that same listing. Blog and Forum each carry two such pairs, and the other modules carry one.
 */
using System.Collections.Generic;

namespace Telerik.Personalization
{
    public static class ModuleSettingConstants
    {
        /// <summary>
        /// Top-level key shared by all module groups rather than placed inside one.
        /// </summary>
        public const string DefaultProvider = "defaultProvider";

        public static class Blog
        {
            public const string ShowLastModifiedBlogs = "showLastModifiedBlogs";
            public const string ShowLastModifiedBlogPosts = "showLastModifiedBlogPosts";
            public const string ModifiedBlogsRowPerPage = "modifiedBlogsRowPerPage";
            public const string ModifiedPostsRowPerPage = "modifiedPostsRowPerPage";
        }

        /// <summary>
        /// Forum pairs keys by listing: ShowLastModifiedForums with ModifiedForumRowPerPage, and
        /// ShowNewForumPosts with NewPostForumRowPerPage.
        /// </summary>
        public static class Forum
        {
            public const string ShowLastModifiedForums = "showLastModifiedForums";
            public const string ShowNewForumPosts = "showNewForumPosts";
            public const string ModifiedForumRowPerPage = "modifiedForumRowPerPage";
            public const string NewPostForumRowPerPage = "newPostForumRowPerPage";
        }

        public static class GenericContent
        {
            public const string ShowLastModifiedContents = "showLastModifiedContents";
            public const string ModifiedContentsRowPerPage = "modifiedContentsRowPerPage";
        }

        public static class List
        {
            public const string ShowLastModifiedLists = "showLastModifiedLists";
            public const string ModifiedListRowPerPage = "modifiedListRowPerPage";
        }

        public static class News
        {
            public const string ShowLastModifiedNews = "showLastModifiedNews";
            public const string ModifiedNewsRowPerPage = "modifiedNewsRowPerPage";
        }

        /// <summary>
        /// This is the only integer here; every other member is a string key.
        /// </summary>
        public const int DefaultRecentItem = 5;
    }
}
