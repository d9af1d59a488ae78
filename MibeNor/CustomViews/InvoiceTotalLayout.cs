/*
 * Lays out invoice totals as a grid of caption labels and price values bound to an InvoiceTotals
 * object. The constructor decides once, from TotalDiscount, whether the grid has one row (total
 * only) or three rows (subtotal, discount, total). It then sets the totals as the binding context
 * and calls DrawLayout, which adds each caption and value label in fixed cells. Captions go in
 * column 1 and values in column 2, while column 0 takes the remaining width.
 */
using MibeNor.Classes.Common;
using MibeNor.Classes.Static;
using MibeNor.Resources;
using Xamarin.Forms;

namespace MibeNor.CustomViews
{
    internal class InvoiceTotalLayout : Grid
    {
        InvoiceTotals totals;
        /// <summary>
        /// Set only in the constructor, so the row count and cell positions stay fixed even if the
        /// totals later change.
        /// </summary>
        readonly bool HasDiscount;

        /// <summary>
        /// Raises a change notification only when the new value is not equal to the current one.
        /// </summary>
        InvoiceTotals Totals
        {
            get { return totals; }
            set
            {
                if (Equals(totals, value))
                {
                    return;
                }
                totals = value;
                OnPropertyChanged();
            }
        }

        public InvoiceTotalLayout(InvoiceTotals totals)
        {
            HorizontalOptions = LayoutOptions.FillAndExpand;
            VerticalOptions = LayoutOptions.Start;
            Padding = new Thickness(15, 20);
            RowSpacing = 15;
            ColumnSpacing = 15;

            // Example: TotalDiscount 0 gives a single row with only the total; any positive
            // discount gives three rows.
            HasDiscount = totals.TotalDiscount > 0;

            // Column 0 is a star-sized spacer that pushes the caption and value columns toward the
            // trailing edge.
            ColumnDefinitions = new ColumnDefinitionCollection
                {
                    new ColumnDefinition {Width = GridLength.Star},
                    new ColumnDefinition {Width = GridLength.Auto},
                    new ColumnDefinition {Width = GridLength.Auto}
                };
            RowDefinitions = new RowDefinitionCollection
                {
                    new RowDefinition {Height = GridLength.Star}
                };

            // Rows must exist before DrawLayout places children in rows 1 and 2.
            if (HasDiscount)
            {
                RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
                RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            }

            // The value labels bind to property names on this object, so the context is set before
            // DrawLayout creates them.
            BindingContext = Totals = totals;
            DrawLayout();
        }

        void DrawLayout()
        {
            if (HasDiscount)
            {
                // Subtotal and discount rows are drawn only with a discount; they occupy rows 0
                // and 1, pushing the total to row 2.
                DrawLabelGrandTotalWithoutDiscount();
                DrawLabelDiscount();

                DrawGrandTotalWithoutDiscount();
                DrawDiscount();
            }

            DrawLabelGrandTotal();
            DrawGrandTotal();
        }

        void DrawLabelGrandTotalWithoutDiscount()
        {
            Label labelSubtotal = new MyLabel
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.End,
                FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                Text = AppStrings.Subtotal
            };
            Children.Add(labelSubtotal, 1, 0);
        }

        void DrawLabelDiscount()
        {
            Label labelDiscount = new MyLabel
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.End,
                FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                Text = AppStrings.Discount
            };
            Children.Add(labelDiscount, 1, 1);
        }

        void DrawLabelGrandTotal()
        {
            Label labelTotal = new MyLabel
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.End,
                FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                Text = AppStrings.Total
            };
            // The total caption moves to row 2 when the subtotal and discount rows are present,
            // otherwise it stays in row 0.
            Children.Add(labelTotal, 1, HasDiscount ? 2 : 0);
        }

        void DrawGrandTotalWithoutDiscount()
        {
            Label grandTotalWithoutDiscount = new MyLabel
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start,
                FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                FontAttributes = FontAttributes.Italic,
                TextColor = Color.FromHex(Constants.PrimaryColor)
            };
            // The text is bound by property name and formatted with PRICE_FORMAT, so it updates if
            // the bound object reports a change.
            grandTotalWithoutDiscount.SetBinding(
                Label.TextProperty,
                "TotalGrandWithoutDiscount",
                stringFormat: Constants.PRICE_FORMAT);

            Children.Add(grandTotalWithoutDiscount, 2, 0);
        }

        void DrawDiscount()
        {
            Label discount = new MyLabel
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start,
                FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                FontAttributes = FontAttributes.Italic,
                TextColor = Color.FromHex(Constants.PrimaryColor)
            };
            discount.SetBinding(
                Label.TextProperty,
                "TotalDiscount",
                stringFormat: Constants.PRICE_FORMAT);

            Children.Add(discount, 2, 1);
        }

        void DrawGrandTotal()
        {
            Label grandTotal = new MyLabel
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start,
                FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                FontAttributes = FontAttributes.Italic,
                TextColor = Color.FromHex(Constants.PrimaryColor)
            };
            grandTotal.SetBinding(
                Label.TextProperty,
                "TotalGrand",
                stringFormat: Constants.PRICE_FORMAT);

            // Matches the row chosen for the total caption so caption and value stay side by side.
            Children.Add(grandTotal, 2, HasDiscount ? 2 : 0);
        }
    }
}
