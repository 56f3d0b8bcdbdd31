/*
 * Carries one invoice row for the reporting grid together with its contact, referral and receipt
 * details. Each stored property keeps a private backing field and writes it only through the base
 * class's SetValue, passing that field by reference. The [DataMember] properties are what a data
 * contract serializer carries across. FullName is built from the two name parts on every read.
 * Clone builds a separate instance by copying each property in turn.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Principal;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Reporting.Main
{
    /// <summary>
    /// Both attributes apply. A data contract serializer reads the [DataMember] properties, while a
    /// [Serializable] formatter stores the private fields, so renaming either an m_ field or a
    /// [DataMember] property changes what previously stored data will match.
    /// </summary>
    [Serializable]
    [DataContract]
    public class InfoFloInvoiceViewModel : NotifiableObject
    {
        private Guid m_id;
        [DataMember]
        public Guid Id
        {
            get { return m_id; }
            set { SetValue(ref m_id, value); }
        }

        private Guid m_contactId;
        [DataMember]
        public Guid ContactId
        {
            get { return m_contactId; }
            set { SetValue(ref m_contactId, value); }
        }

        private string m_firstName;
        [DataMember]
        public string FirstName
        {
            get { return m_firstName; }
            set { SetValue(ref m_firstName, value); }
        }


        private string m_lastName;
        [DataMember]
        public string LastName
        {
            get { return m_lastName; }
            set { SetValue(ref m_lastName, value); }
        }

        private DateTime? m_contactCreatedOn;
        [DataMember]
        public DateTime? ContactCreatedOn
        {
            get { return m_contactCreatedOn; }
            set { SetValue(ref m_contactCreatedOn, value); }
        }

        private bool m_isPurchased;
        [DataMember]
        public bool IsPurchased
        {
            get { return m_isPurchased; }
            set { SetValue(ref m_isPurchased, value); }
        }

        private string m_referrerSite;
        [DataMember]
        public string ReferrerSite
        {
            get { return m_referrerSite; }
            set { SetValue(ref m_referrerSite, value); }
        }

        private string m_referrerUrl;
        [DataMember]
        public string ReferrerUrl
        {
            get { return m_referrerUrl; }
            set { SetValue(ref m_referrerUrl, value); }
        }

        private string m_emailAddress;
        [DataMember]
        public string EmailAddress
        {
            get { return m_emailAddress; }
            set { SetValue(ref m_emailAddress, value); }
        }
               
        private string m_invoiceNumber;
        [DataMember]
        public string InvoiceNumber
        {
            get { return m_invoiceNumber; }
            set { SetValue(ref m_invoiceNumber, value); }
        }

        private string m_invoiceType;
        [DataMember]
        public string InvoiceType
        {
            get { return m_invoiceType; }
            set { SetValue(ref m_invoiceType, value); }
        }

        /// <summary>
        /// Not nullable, so a row whose date was never set reads DateTime.MinValue, whereas
        /// ContactCreatedOn and SalesOrderDate can be null.
        /// </summary>
        private DateTime m_date;
        [DataMember]
        public DateTime Date
        {
            get { return m_date; }
            set { SetValue(ref m_date, value); }
        }

        /// <summary>
        /// Tax and Total are kept as separate figures; nothing here derives one from the other or
        /// checks either against Currency.
        /// </summary>
        private decimal m_tax;
        [DataMember]
        public decimal Tax
        {
            get { return m_tax; }
            set { SetValue(ref m_tax, value); }
        }

        private decimal m_total;
        [DataMember]
        public decimal Total
        {
            get { return m_total; }
            set { SetValue(ref m_total, value); }
        }

        private string m_currency;
        [DataMember]
        public string Currency
        {
            get { return m_currency; }
            set { SetValue(ref m_currency, value); }
        }

        private bool m_isRecurrence;
        [DataMember]
        public bool IsRecurrence
        {
            get { return m_isRecurrence; }
            set { SetValue(ref m_isRecurrence, value); }
        }

        /// <summary>
        /// Version and Timestamp are plain stored values; this class sets no rule on them and never
        /// changes them itself.
        /// </summary>
        private int m_version;
        [DataMember]
        public int Version
        {
            get { return m_version; }
            set { SetValue(ref m_version, value); }
        }

        private DateTime m_timestamp;
        [DataMember]
        public DateTime Timestamp
        {
            get { return m_timestamp; }
            set { SetValue(ref m_timestamp, value); }
        }

        private DateTime? m_salesOrderDate;
        [DataMember]
        public DateTime? SalesOrderDate
        {
            get { return m_salesOrderDate; }
            set { SetValue(ref m_salesOrderDate, value); }
        }

        private string m_vendor;
        [DataMember]
        public string Vendor
        {
            get { return m_vendor; }
            set { SetValue(ref m_vendor, value); }
        }

        private string m_receiptUrl;
        [DataMember]
        public string ReceiptUrl
        {
            get { return m_receiptUrl; }
            set { SetValue(ref m_receiptUrl, value); }
        }

        /// <summary>
        /// First and last name as one text, for the grid's Name column.
        /// </summary>
        public string FullName
        {
            // Drops null and empty parts before joining, so no stray space appears: "Ann" with
            // null gives "Ann", null with "Lee" gives "Lee", and both missing gives an empty
            // string; a name made only of spaces is kept as it is.
            get { return string.Join(" ", new[] { FirstName, LastName }.Where(n => !string.IsNullOrEmpty(n))); }
        }

        /// <summary>
        /// A new instance filled through the setters, so the copy starts without the original's
        /// PropertyChanged subscribers.
        /// </summary>
        public InfoFloInvoiceViewModel Clone()
        {
            // Copies all 21 stored properties. A property added to the class must also be added
            // here, or its clones silently carry the default value. Strings end up shared between
            // original and copy, which does no harm since they cannot change in place.
            return new InfoFloInvoiceViewModel()
            {
                Id = Id,
                ContactId = ContactId,
                FirstName = FirstName,
                LastName = LastName,
                ContactCreatedOn = ContactCreatedOn,
                IsPurchased = IsPurchased,
                ReferrerSite = ReferrerSite,
                ReferrerUrl = ReferrerUrl,
                EmailAddress = EmailAddress,
                InvoiceNumber = InvoiceNumber,
                InvoiceType = InvoiceType,
                Date = Date,
                Tax = Tax,
                Total = Total,
                Currency = Currency,
                IsRecurrence = IsRecurrence,
                Version = Version,
                Timestamp = Timestamp,
                SalesOrderDate = SalesOrderDate,
                Vendor = Vendor,
                ReceiptUrl = ReceiptUrl
            };
        }
    }
}
