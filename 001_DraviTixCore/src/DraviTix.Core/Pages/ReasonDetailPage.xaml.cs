using System;
using System.Runtime.CompilerServices;
using FFImageLoading.Forms;
using DraviTix.Core.Abstractions.Models;
using DraviTix.Core.Translations;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace DraviTix.Core.Pages {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReasonDetailPage : ContentPage {
        IReason Reason { get; set; }

        public Action<string> OpenBrowser { get; set; }

        public ReasonDetailPage(IReason reason)
        {
            InitializeComponent();
            Reason = reason;
        }

        private void PostWebView_Navigating(object sender, WebNavigatingEventArgs e)
        {
            Uri uri;
            if (Uri.TryCreate(e.Url, UriKind.Absolute, out uri))
                Device.OpenUri(uri);

            e.Cancel = true;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            Image.Source = Reason.ImageUrl;
            titleLabel.Text = Reason.Title;

            if ((Reason.Content == null) || string.IsNullOrEmpty(Reason.Content))
            {

                var notAvaliable = WordsOptions.Instance.CurrentLanguage == Language.English ?
                    $"<html><head><style>* {{ margin:0; padding:0;}}  p {{font-family:{ "calibri"};}}  span {{font-family:{ "calibri"};}} </style></head><body>{"<p>&nbsp;</p><center><font color=\"#243391\" size=\"6\"><center><body>No Content Available</body></center></font></body></html></center>"}</body></html>" :
                    WordsOptions.Instance.CurrentLanguage == Language.Georgian ?
                    $"<html><head><style>* {{ margin:0; padding:0;}}  p {{font-family:{ "calibri"};}}  span {{font-family:{ "calibri"};}} </style></head><body>{"<p>&nbsp;</p><center><font color=\"#243391\" size=\"6\"><center><body>ინფორმაცია არ არის</body></center></font></body></html></center>"}</body></html>" :

                    $"<html><head><style>* {{ margin:0; padding:0;}}  p {{font-family:{ "calibri"};}}  span {{font-family:{ "calibri"};}} </style></head><body>{"<p>&nbsp;</p><center><font color=\"#243391\" size=\"6\"><center><body>информация отсутствует</body></center></font></body></html></center>"}</body></html>";

                PostWebView.Source = new HtmlWebViewSource() { Html = notAvaliable };
            }
            else
            {

                var htmlSource = $"<html><head><style>* {{ margin:0; padding:0;}} img{{width: 100%; height: auto;}}   p {{font-family:calibri;}}  span {{font-family:calibri;}} </style></head><body>{Reason.Content.TrimStart().TrimEnd()}</body></html>";

                PostWebView.Source = new HtmlWebViewSource() { Html = htmlSource };

                PostWebView.Navigating -= PostWebView_Navigating;
                PostWebView.Navigating += PostWebView_Navigating;
            }
        }
    }
}
