// Stands in for Mono.Android's SearchView, built like the platform's search_view layout:
// [0] search_bar { [0] badge, [1] search button, [2] edit frame { [0] mag icon, [1] plate { [0] text, [1] close }, [2] submit area } }.
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Device;
using Android.Runtime;
using Android.Views;
using Android.Support.V7.Widget;

namespace Android.Widget
{
    public class SearchView : LinearLayout
    {
        readonly AutoCompleteTextView text;
        readonly LinearLayout editFrame;
        readonly AppCompatImageView searchButton;
        IOnQueryTextListener listener;

        public SearchView(Context context) : base(context)
        {
            text = new AutoCompleteTextView(context);
            var close = new AppCompatImageView(context);
            var plate = Group(new LinearLayout(context), text, close);
            editFrame = Group(new LinearLayout(context), new AppCompatImageView(context), plate,
                Group(new LinearLayout(context), new AppCompatImageView(context), new AppCompatImageView(context)));
            searchButton = new AppCompatImageView(context);
            AddView(Group(new LinearLayout(context), new TextView(context), searchButton, editFrame));
            editFrame.Visibility = ViewStates.Gone;
            searchButton.Click += (s, e) => Iconify(false);
            // The close button clears the query and iconifies in one tap; on the platform it
            // clears a non-empty query and iconifies only when tapped on an empty field.
            close.Click += (s, e) => { text.Text = ""; Iconify(true); };
            text.TextChanged += (s, e) => listener?.OnQueryTextChange(text.Text);
        }

        static LinearLayout Group(LinearLayout group, params View[] children)
        {
            foreach (var c in children) group.AddView(c);
            return group;
        }

        public string Query => text.Text;

        // Iconified, only the search button shows; opened, the edit frame.
        void Iconify(bool iconified)
        {
            editFrame.Visibility = iconified ? ViewStates.Gone : ViewStates.Visible;
            searchButton.Visibility = iconified ? ViewStates.Visible : ViewStates.Gone;
        }

        public void SetOnQueryTextListener(IOnQueryTextListener listener) => this.listener = listener;

        // One line: the query (typing into it opens the search field).
        protected internal override Node Describe() => new Node
        {
            Text = Query.Length > 0 ? Query : null,
            Enter = s => { Iconify(false); text.Text = s; },
            Tap = () => Iconify(false),
        };

        protected internal override IEnumerable<View> Shown => Enumerable.Empty<View>();

        /// <summary>
        /// The platform's listener also has OnQueryTextSubmit; this one has only OnQueryTextChange.
        /// </summary>
        public interface IOnQueryTextListener : IJavaObject
        {
            bool OnQueryTextChange(string newText);
        }
    }
}
