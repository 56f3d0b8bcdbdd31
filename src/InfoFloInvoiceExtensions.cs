/*
 * Flattens an invoice and selected fields of its linked contact into one view model object,
 * copying the invoice's own fields one to one.
 */
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Reporting.Main
{
    public static class InfoFloInvoiceExtensions
    {
        /// <summary>
        /// Contact fields are read with null-conditional access, so an invoice with no Contact
        /// yields null names, creation date and referrer values, and IsPurchased false. The invoice
        /// argument itself is dereferenced directly, so a null invoice throws
        /// NullReferenceException.
        /// </summary>
        public static InfoFloInvoiceViewModel ToInfoFloInvoiceViewModel(this InfoFloInvoice infoFloInvoice)
        {
            return new InfoFloInvoiceViewModel()
            {
                Id = infoFloInvoice.Id,
                ContactId = infoFloInvoice.ContactId,
                FirstName = infoFloInvoice.Contact?.FirstName,
                LastName = infoFloInvoice.Contact?.LastName,
                ContactCreatedOn = infoFloInvoice.Contact?.CreatedOn,
                IsPurchased = infoFloInvoice.Contact?.IsPurchased ?? false,
                ReferrerSite = infoFloInvoice.Contact?.ReferrerSite,
                ReferrerUrl = infoFloInvoice.Contact?.ReferrerUrl,
                EmailAddress = infoFloInvoice.EmailAddress,
                InvoiceNumber = infoFloInvoice.InvoiceNumber,
                InvoiceType = infoFloInvoice.InvoiceType,
                Date = infoFloInvoice.Date,
                Tax = infoFloInvoice.Tax,
                Total = infoFloInvoice.Total,
                Currency = infoFloInvoice.Currency,
                IsRecurrence = infoFloInvoice.IsRecurrence,
                Timestamp = infoFloInvoice.Timestamp,
                Version = infoFloInvoice.Version,
                SalesOrderDate = infoFloInvoice.SalesOrderDate,
                Vendor = infoFloInvoice.Vendor,
                ReceiptUrl = infoFloInvoice.ReceiptUrl
            };
        }
    }
}
