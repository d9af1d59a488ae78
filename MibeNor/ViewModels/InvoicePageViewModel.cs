/*
 * Holds one invoice for the invoice-details page; Init replaces it, and the title is fixed at
 * construction.
 */
using PropertyChanged;
using MibeNor.Classes.Common;
using MibeNor.Resources;

namespace MibeNor.ViewModels
{
    internal class InvoicePageViewModel : BaseViewModel
    {
        public CustomerInvoice Invoice { get; private set; }

        public InvoicePageViewModel() : base(AppStrings.InvoiceDetails)
        {
        }

        public void Init(CustomerInvoice invoice) => Invoice = invoice;
    }
}
