/*
 * Shows one web post: an image, a title and an HTML body in a WebView. The post is either passed
 * in directly or fetched by link and post type from the container's IWebPostService when the view
 * is created. If no post can be found, the view is left empty.
 */
using System;
using Android.Webkit;
using Android.Widget;
using DraviTix.Core.Abstractions.Models;
using DraviTix.Core.Abstractions.Services;
using DraviTix.Core.Services;
using DraviTix.Droid.Attributes;
using DraviTix.Droid.CustomViews;
using DraviTix.Droid.Extensions;
using MPDC.Container;

namespace DraviTix.Droid.Fragments
{
    class PostFragment : BestBaseFragment
    {
        private bool isAlreadyLoaded;

        public Action<string> OpenBrowser { get; set; }

        /// <summary>
        /// Each MapControl attribute names the layout view id that the field stands for.
        /// </summary>
        [MapControl(Resource.Id.PostImage)]
        private MyImageViewAsync PostImage;
        [MapControl(Resource.Id.PostTitle)]
        private TextView PostTitle;
        [MapControl(Resource.Id.PostBody)]
        private WebView PostBody;

        private string Link;
        private IWebPost Post;
        private TypeOfPost _typeOfPost;

        private bool HasContent = true;
        protected override int LayoutResource
        {
            get
            {
                return Resource.Layout.fragment_post;
            }
        }

        /// <summary>
        /// Link-based form: the post is fetched later in OnViewCreated using the link and post
        /// type.
        /// </summary>
        public PostFragment(string link, TypeOfPost typeOfPost = TypeOfPost.normal)
        {
            Link = link;
            if(Link == null)
            {
                HasContent = false;
            }
            Post = null;
            _typeOfPost = typeOfPost;
        }
        public PostFragment(IWebPost post)
        {
            Link = null;
            Post = post;
            if(Post == null)
            {
                HasContent = false;
            }
        }
         public override async void OnViewCreated(Android.Views.View view, Android.OS.Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            if(isAlreadyLoaded)
            {
                return;
            }
            // Only the link-based constructor leaves Post null here, so only that form triggers a
            // fetch.
            if(Post == null)
            {
                var postService = MPDCContainer.Instance.Get<IWebPostService>();
                Post = await postService.GetPostAsync(Link, _typeOfPost);
            }

            if(Post == null)
            {
                return;
            }

            PostImage.LoadFromFileOrUrl(Post.ImageUrl);
            PostTitle.Text = Post.Title;
            // The body is loaded as UTF-8 HTML with no base URL.
            PostBody.LoadDataWithBaseURL(null, Post.Body, @"text/html", "UTF-8", null);
        }
    }
}
