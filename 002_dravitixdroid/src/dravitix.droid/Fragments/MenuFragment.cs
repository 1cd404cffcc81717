/*
 * Builds the side menu: a list of menu groups, an account button and a language spinner. Tapping a
 * group with submenus pushes a SubMenuFragment through the child fragment manager. Events and
 * places items record a tab index in Information.Instance and call FinishActivity, and contact
 * opens ContactActivity. FinishActivity and LanguageChanged are callbacks the host sets; both are
 * skipped when unset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using DraviTix.Core.Extensions;
using DraviTix.Core.Translations;
using DraviTix.Droid.Activities;
using DraviTix.Droid.Adapters.RecyclerViewAdapters;
using DraviTix.Droid.Attributes;

namespace DraviTix.Droid.Fragments
{
    // The menu: the groups of MenuModel.GetMenus() (a group opens its SubMenuFragment over them), the account and the language.
    class MenuFragment : BestBaseFragment
    {
        [MapControl(Resource.Id.menuRecyclerView)]
        private RecyclerView menuRecyclerView;

        [MapControl(Resource.Id.loginButton)]
        private Button accountButton;

        [MapControl(Resource.Id.languageSpinner)]
        private Spinner languageSpinner;

        /// <summary>
        /// In enum order; the spinner's labels are made from this same list, so a spinner position
        /// is an index into it.
        /// </summary>
        private List<Language> languages = Enum.GetValues(typeof(Language)).Cast<Language>().ToList();

        public Action FinishActivity { get; set; }
        public Action LanguageChanged { get; set; }

        protected override int LayoutResource => Resource.Layout.LayoutMenu;

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var menuAdapter = new MenuRecyclerViewAdapter(MenuModel.GetMenus());
            menuAdapter.MenuClick += MenuAdapter_MenuClick;
            menuRecyclerView.SetLayoutManager(new LinearLayoutManager(Context));
            menuRecyclerView.SetAdapter(menuAdapter);

            // English text for English, Georgian text for Georgian, and the third text for any
            // other language.
            accountButton.Text = WordsOptions.Instance.CurrentLanguage == Language.English ? "My Account" : (WordsOptions.Instance.CurrentLanguage == Language.Georgian ? "ჩემი ანგარიში" : "Мой аккаунт");
            accountButton.Click += (s, e) =>
            {
                Intent intent = new Intent(Context, typeof(OpenPageFromMenuActivity));
                intent.PutExtra("MenuTag", MenuModel.MyAccountMenuItem);
                StartActivity(intent);
            };

            languageSpinner.Adapter = new ArrayAdapter<string>(Context, Resource.Layout.spinner_item, languages.Select(x => x.GetLanguageFullname()).ToList());
            // Shows the current language before the handler is attached.
            languageSpinner.SetSelection(languages.IndexOf(WordsOptions.Instance.CurrentLanguage));
            languageSpinner.ItemSelected += LanguageSpinner_ItemSelected;
        }

        private void LanguageSpinner_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            // Picking the language already in use does nothing, which also covers the spinner
            // reporting its initial selection.
            if (languages[e.Position] == WordsOptions.Instance.CurrentLanguage)
                return;
            WordsOptions.Instance.CurrentLanguage = languages[e.Position];
            LanguageChanged?.Invoke();
        }

        private void MenuAdapter_MenuClick(object sender, MenuModel menuModel)
        {
            // Submenus are checked first, so an item that has them opens them even if its tag is
            // an events, places or contact tag; any other tag without submenus is ignored.
            if (menuModel.SubMenus != null && menuModel.SubMenus.Count > 0)
            {
                // The back-stack entry lets Back pop the submenu and show the groups again;
                // FinishActivity is handed down to the SubMenuFragment.
                ChildFragmentManager.BeginTransaction().AddToBackStack("mainMemu").Replace(Resource.Id.fragment_placeholder, new SubMenuFragment(menuModel, FinishActivity)).Commit();
            }
            else if (menuModel.Tag == MenuModel.EventsTag || menuModel.Tag == MenuModel.TostayTag)
            {
                // Events gives 0, places gives 1.
                Information.Instance.SelectedIndexFromMenu = menuModel.Tag == MenuModel.EventsTag ? 0 : 1;
                FinishActivity?.Invoke();
            }
            else if (menuModel.Tag == MenuModel.ContactTag)
            {
                StartActivity(new Intent(Context, typeof(ContactActivity)));
            }
        }
    }
}
