/*
 * Shows a page whose map, declared in XAML, holds one labelled place pin and opens centred on it.
 */
using DraviTix.Core.CustomControls;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using Xamarin.Forms.Xaml;

namespace DraviTix.Core.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OfficeMapPage : ContentPage
    {
        public OfficeMapPage()
        {
            // This must run first, because it creates the officeMap element that the pin and
            // region calls below use.
            InitializeComponent();

            var position = new Position(41.6465872, 41.6331544);
            var pin = new Pin
            {
                Type = PinType.Place,
                Position = position,
                Address = "Example City 0000, Sample str 1",
                Label = "Office",
            };
            officeMap.Pins.Add(pin);
            // Centres the view on the pin with a one-kilometre radius.
            officeMap.MoveToRegion(MapSpan.FromCenterAndRadius(position, Distance.FromKilometers(1)));

        }
    }
}
