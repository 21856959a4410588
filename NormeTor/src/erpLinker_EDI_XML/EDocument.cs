using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using zenrilor.PreEncjeERP;

namespace erpLinker_EDI_XML
{
    /// <summary>
    /// Typ dokumentu EDI. Nazwa polska i angielska jednego dokumentu mają jedną wartość, więc
    /// Utworz(EDocument) (nazwy polskie) i PobierzTypDokumentu (nazwy angielskie) widzą ten sam
    /// typ: faktura VAT (FS), paragon (PAi), zamówienia (ZK), zlecenie dostawy (ZD), faktura
    /// zakupu (FZ), przyjęcie (PZ) i wydanie (WZ).
    /// </summary>
    public enum EDocumentType
    {
        InvoiceBill = 0,
        CorrectionVAT = 1,
        Order = 2,
        DeclarationOfGoodsForSale = 3,
        ExternalDelivery_ExternalReceiptOfGoods = 4,
        InvoiceVAT = 5,
        Delivery_ReceiptOfGoods = 6,
        InternalRelease_InternalReceiptOfGoods = 7,
        OrderWiT = 8,
        Rozchodwewnetrzny = 9,
        Przesuniecie = 10,
        Przyjeciewewnetrznewv = 11,

        Fv = InvoiceBill,
        Fvvat = CorrectionVAT,
        Kp = Order,
        Plkasowy = DeclarationOfGoodsForSale,
        Za = ExternalDelivery_ExternalReceiptOfGoods,
        Fzvat = InvoiceVAT,
        Przyjeciewewnetrznezewnetrznewartosciowe = Delivery_ReceiptOfGoods,
        Wydaniewewnetrznezwewnetrznewartosciowe = InternalRelease_InternalReceiptOfGoods
    }

    /// <summary>
    /// Plik dokumentów EDI: własny format pliku XML (XmlSerializer).
    /// </summary>
    public class ErpLinkerDocuments
    {
        public ErpLinkerDocuments()
        {
            Documents = new List<EDocument>();
        }

        public List<EDocument> Documents { get; set; }
    }

    /// <summary>
    /// Dokument EDI. Daty są tekstem z pliku; pola "…Field" podają je odczytane.
    /// </summary>
    public class EDocument
    {
        public EDocument()
        {
            Items = new List<DocumentItem>();
            Summary = new Summary();
        }

        public EDocumentType? Type { get; set; }
        public int? Number { get; set; }
        public string NumberFull { get; set; }
        public string NumberExternal { get; set; }
        public string CreationDate { get; set; }
        public string DeliveryDate { get; set; }
        public string PaymentDueDate { get; set; }
        public string PaymentTypeName { get; set; }
        public string Currency { get; set; }
        public string Description { get; set; }
        public AddressData Buyer { get; set; }
        public AddressData Seller { get; set; }
        public AddressData DeliveryAddress { get; set; }
        public Shipping Shipping { get; set; }
        public List<DocumentItem> Items { get; set; }
        public Summary Summary { get; set; }

        /// <summary>
        /// Data utworzenia; dzisiejsza, gdy CreationDate nie jest datą.
        /// </summary>
        [XmlIgnore]
        public DateTime CreationDateField
        {
            get { return Funkcje.PobierzDate(CreationDate) ?? DateTime.Today; }
        }

        [XmlIgnore]
        public DateTime? DeliveryDateField
        {
            get { return Funkcje.PobierzDate(DeliveryDate); }
        }

        [XmlIgnore]
        public DateTime? PaymentDueDateField
        {
            get { return Funkcje.PobierzDate(PaymentDueDate); }
        }
    }

    /// <summary>
    /// Dane adresowe kontrahenta (nabywcy, sprzedawcy) lub adresu dostawy.
    /// </summary>
    public class AddressData
    {
        public string Reference { get; set; }
        public string CompanyName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string TaxID { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public string Street { get; set; }
        public string StreetNumber { get; set; }
        public string PostCode { get; set; }
        public string City { get; set; }
        public string Region { get; set; }
        public string Country { get; set; }
    }

    /// <summary>
    /// Pozycja dokumentu EDI.
    /// </summary>
    public class DocumentItem
    {
        public string SKU { get; set; }
        public string EAN { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string PKWiU { get; set; }
        public bool IsOneTimeService { get; set; }
        public decimal Quantity { get; set; }
        public string UnitOfMeasure { get; set; }
        public string TaxCode { get; set; }

        /// <summary>
        /// Stawka VAT w procentach albo jako ułamek; null, gdy jej nie podano.
        /// </summary>
        public decimal? TaxRate { get; set; }
        public decimal UnitPrice { get; set; }

        /// <summary>
        /// Cena i wartości pozycji; -1 znaczy "nie podano" (DokumentyHelper pomija ujemne).
        /// </summary>
        public decimal UnitPriceAfterDiscount { get; set; } = -1;
        public decimal Amount { get; set; } = -1;
        public decimal AmountWithTax { get; set; } = -1;
    }

    /// <summary>
    /// Sumy dokumentu EDI.
    /// </summary>
    public class Summary
    {
        public decimal Subtotal { get; set; }
        public decimal Tax { get; set; }
        public decimal TotalWithTax { get; set; }
    }

    /// <summary>
    /// Wysyłka dokumentu: przewoźnik, koszt i stawka VAT kosztu.
    /// </summary>
    public class Shipping
    {
        public string Carrier { get; set; }
        public decimal? Costs { get; set; }
        public decimal? VatRate { get; set; }
    }
}
