/*
 * Shows the sub-menu entries of one menu in a divided RecyclerView, with the parent menu's name on
 * a back button. Selecting an entry that has sub-menus of its own pushes a new instance of this
 * fragment onto the back stack. A leaf entry either sets a selected index and finishes the host
 * through the supplied callback, or opens OnOpenPageFromMenuActivity with its tag and URL. The
 * back button, arrow and frame all pop one back-stack entry.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Support.V7.Widget;
using Android.Widget;
using Android.Content;
using Android.Support.V4.App;
using DraviTix.Droid.Adapters.RecyclerViewAdapters;
using DraviTix.Core.Services;
using DraviTix.Core;
using DraviTix.Droid.Enums;
using DraviTix.Droid.Activities;
using DraviTix.Core.Models;
using DraviTix.Droid.Attributes;

namespace DraviTix.Droid.Fragments
{
    /// <summary>
    /// The four MapControl fields are used after base.OnViewCreated, so they must be filled by
    /// then.
    /// </summary>
    internal class SubMenuFragment : BestBaseFragment
    {
        [MapControl(Resource.Id.submenuList)]
        private RecyclerView submenuRecyclerView;

        [MapControl(Resource.Id.parentMenuButton)]
        private Button parentMenuButton;

        [MapControl(Resource.Id.parentMenuButtonFrame)]
        private FrameLayout parentMenuButtonFrame;

        [MapControl(Resource.Id.arrowImg)]
        private ImageView backArrowImage;

        private MenuModel _menu;
        private MenuRecyclerViewAdapter _subMenuAdapter;
        /// <summary>
        /// Callback from the creator that ends the host. Nested instances receive Finish, which
        /// calls this one, so the deepest level still reaches the original callback.
        /// </summary>
        private Action finish;
        private bool alreadyClicked = false;

        public SubMenuFragment(MenuModel menu, Action finishActivity)
        {
            _menu = menu;
            finish = finishActivity;
        }

        protected override int LayoutResource => Resource.Layout.SubMenuFragment;

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            parentMenuButton.Text = _menu.Name;
            var layoutManager = new LinearLayoutManager(Context);
            submenuRecyclerView.SetLayoutManager(layoutManager);
            var divider = new DividerItemDecoration(submenuRecyclerView.Context, layoutManager.Orientation);
            submenuRecyclerView.AddItemDecoration(divider);
            _subMenuAdapter = new MenuRecyclerViewAdapter(_menu.SubMenus);
            submenuRecyclerView.SetAdapter(_subMenuAdapter);
            RegisterEventHandlers();
        }

        private void Finish()
        {
            finish.Invoke();
        }

        private void RegisterEventHandlers()
        {
            parentMenuButton.Click += ParentMenuButton_Click;
            backArrowImage.Click += ParentMenuButton_Click;
            parentMenuButtonFrame.Click += ParentMenuButton_Click;
            _subMenuAdapter.MenuClick += MenuAdapter_MenuClick;
            View.FindViewById<LinearLayout>(Resource.Id.subMenuFragMainlayout).Click += SubMenuFragment_Click;
        }

        private void SubMenuFragment_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// With an empty back stack nothing happens, so the top-level menu cannot be popped here.
        /// </summary>
        private void ParentMenuButton_Click(object sender, EventArgs e)
        {
            if (FragmentManager.BackStackEntryCount > 0)
            {
                FragmentManager.PopBackStack();
            }
        }

        public override void OnResume()
        {
            base.OnResume();
            alreadyClicked = false;
        }

        private void MenuAdapter_MenuClick(object sender, MenuModel menuModel)
        {
            if (alreadyClicked)
                return;
            // Blocks further taps until OnResume, covering both the fragment push and the activity
            // launch.
            alreadyClicked = true;
            // Entries with a non-empty SubMenus list open another level instead of a page.
            if (menuModel.SubMenus != null && menuModel.SubMenus.Count > 0)
            {
                var submenuFragment = new SubMenuFragment(menuModel, Finish);
                FragmentManager.BeginTransaction().AddToBackStack("mainMemu").Replace(Resource.Id.fragment_placeholder, submenuFragment).Commit();
            }
            else
            {
                // Cleared first so a leaf other than "Tourism" leaves no index from an earlier
                // selection.
                Information.Instance.SelectedIndexFromMenu =-1;
                if (object.Equals(menuModel.Tag, "Tourism"))
                {
                    // The "Tourism" entry opens no page: it sets the index to 5 and ends the host
                    // through the callback.
                    Information.Instance.SelectedIndexFromMenu = 5;
                    finish.Invoke();
                    return;
                }

                Intent intent = new Intent(Context, typeof(OpenPageFromMenuActivity));
                intent.PutExtra("MenuTag", menuModel.Tag);
                intent.PutExtra("Url", menuModel.Url);
                StartActivity(intent);
            }
        }
    }
}
