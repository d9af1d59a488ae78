/*
 * Builds one invoice line as a grid bound to a CustomerInvoiceItem. The constructor sets the item
 * as binding context, then DrawLayout adds labels that bind to the item's properties by name, so
 * the context must exist before drawing. The name, the analytic total and an optional discount
 * stack down the first column. The formatted total sits in the last column across the first two
 * rows, and a separator line closes the block. Tapping the row opens a popup showing the item's
 * image.
 */
using System;
using Rg.Plugins.Popup.Services;
using MibeNor.Classes.Common;
using MibeNor.Classes.Static;
using MibeNor.Views.PopupViews;
using Xamarin.Forms;

namespace MibeNor.CustomViews
{
    internal class InvoiceItemLayout : Grid
    {
        private CustomerInvoiceItem _item;

        /// <summary>
        /// The setter raises a property change only when the new item differs by Equals, so
        /// assigning the same item again does nothing.
        /// </summary>
        private CustomerInvoiceItem Item
        {
            get => _item; set
            {
                if (Equals(_item, value))
                {
                    return;
                }

                _item = value;
                OnPropertyChanged(nameof(Item));
            }
        }

        public InvoiceItemLayout(CustomerInvoiceItem item)
        {
            HorizontalOptions = LayoutOptions.FillAndExpand;
            VerticalOptions = LayoutOptions.Start;
            Padding = new Thickness(15, 20, 15, 0);
            RowSpacing = 5;
            ColumnSpacing = 0;

            // Three rows are the base layout, and DrawLayout adds a fourth when the item has a
            // discount. The middle Star column takes the space left between the two Auto columns.
            RowDefinitions = new RowDefinitionCollection
            {
                   new RowDefinition { Height = GridLength.Star },
                   new RowDefinition { Height = GridLength.Star },
                   new RowDefinition { Height = GridLength.Star }
            };
            ColumnDefinitions = new ColumnDefinitionCollection
            {
                   new ColumnDefinition { Width = GridLength.Auto },
                   new ColumnDefinition { Width = GridLength.Star },
                   new ColumnDefinition { Width = GridLength.Auto }
            };
            // The binding context must be set before DrawLayout, because every label binds by
            // property name against it.
            BindingContext = Item = item;

            DrawLayout();

            var tapGesture = new TapGestureRecognizer();
            tapGesture.Tapped += Gesture_Tapped;
            GestureRecognizers.Add(tapGesture);
        }

        private void Gesture_Tapped(object sender, EventArgs e)
        {
            // The image URL is built from the item code, and the popup is titled with the item
            // name.
            PopupNavigation.Instance.PushAsync(new ImagePopUp($"{DeviceHelper.ConstructImageUrl(Item.Code)}", Item.Name));
        }

        private void DrawLayout()
        {
            // With Discount 0 the grid keeps three rows and the separator goes in row 2. With
            // Discount 5 a fourth row is added, the discount label takes row 2 and the separator
            // moves to row 3.
            bool hasDiscount = Item.Discount > 0;
            DrawItemDescription();
            DrawItemQuantity();
            DrawItemTotalGrand();
            if (hasDiscount)
            {
                RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
                DrawItemDiscount();
            }
            DrawItemSeparator(hasDiscount);
        }

        private void DrawItemDescription()
        {
            var itemDescription = new MyLabel
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start,
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
            };

            itemDescription.SetBinding(Label.TextProperty, "Name");
            // Placed at column 0, row 0, the top-left cell.
            Children.Add(itemDescription, 0, 0);
        }

        private void DrawItemQuantity()
        {
            var itemQuantity = new MyLabel
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start,
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
            };

            itemQuantity.SetBinding(Label.TextProperty, "AnalyticTotalGrand");
            Children.Add(itemQuantity, 0, 1);
        }

        private void DrawItemDiscount()
        {
            var itemDiscount = new MyLabel
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start,
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
            };

            itemDiscount.SetBinding(Label.TextProperty, "AnalyticDiscount");
            Children.Add(itemDiscount, 0, 2);
        }

        private void DrawItemTotalGrand()
        {
            var itemTotalGrand = new MyLabel
            {
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Start,
                HorizontalTextAlignment = TextAlignment.End,
                VerticalTextAlignment = TextAlignment.Start,
                FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                FontAttributes = FontAttributes.Italic,
                TextColor = Color.FromHex(Constants.PrimaryColor),
            };

            itemTotalGrand.SetBinding(Label.TextProperty, "TotalGrand", stringFormat: Constants.PRICE_FORMAT);
            Children.Add(itemTotalGrand, 2, 0);
            // Spans rows 0 and 1, so the total sits beside both the name and the analytic line.
            Grid.SetRowSpan(itemTotalGrand, 2);
        }

        private void DrawItemSeparator(bool hasDiscount)
        {
            BoxView horizontalLine = new BoxView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.EndAndExpand,
                HeightRequest = 1,
            };
            // The row index must match the rows DrawLayout set up: row 2 without a discount and
            // row 3 with one. Spanning all three columns draws the line across the full width.
            Children.Add(horizontalLine, 0, hasDiscount ? 3 : 2);
            Grid.SetColumnSpan(horizontalLine, 3);
        }
    }
}
