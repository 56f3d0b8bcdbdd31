/*
 * Holds the filter choices for an invoice search: vendor and invoice type as text, two optional
 * from/to date pairs each with its own flag, and a show-invoice flag.
 */
using System;

namespace PELDEBEX.Client.Reporting.Main
{
    public class InfoFloInvoiceSetting
    {
        public string Vendor { get; set; }
        public string InvoiceType { get; set; }
        public bool IsOrderDateChecked { get; set; }
        public DateTime? OrderDateFrom { get; set; }
        public DateTime? OrderDateTo { get; set; }
        public bool IsCreatedOnChecked { get; set; }
        public DateTime? CreatedOnFrom { get; set; }
        public DateTime? CreatedOnTo { get; set; }
        public bool IsShowInvoiceChecked { get; set; }
    }
}
