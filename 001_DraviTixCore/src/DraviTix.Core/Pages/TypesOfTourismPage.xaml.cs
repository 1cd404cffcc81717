/*
 * Shows the given tours in a list and reports each tapped tour through itemClicked.
 */
using System;
using System.Collections.Generic;
using DraviTix.Core.Abstractions.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraviTix.Core.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TypesOfTourismPage : ContentPage
    {
        public Action<ITour> itemClicked { get; set; }

        public TypesOfTourismPage(IEnumerable<ITour> tours)
        {
            InitializeComponent();
            toursListView.ItemsSource = tours;
            toursListView.ItemTapped += (s, e) =>
            {
                // With no handler set the tap is ignored; an item that is not an ITour arrives as
                // null.
                itemClicked?.Invoke(e.Item as ITour);
                // Clearing the selection drops the row highlight after each tap.
                toursListView.SelectedItem = null;
            };
        }
    }
}
