using System;
using System.IO;
using System.Xml.Serialization;
using erpLinker_EDI_XML;
using Xunit;
using zensatia.XMLs;

namespace Tests
{
    /// <summary>
    /// The converted EDI formats that Importer.PobierzErpLinkerXML tries, each read from its
    /// sample file with the XmlSerializer and Convert call that Importer makes.
    /// </summary>
    public class FormatyEdiTests
    {
        private static string Plik(string nazwa)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dane", "Formaty", nazwa);
        }

        /// <summary>
        /// Deserializes the file as the given type and calls the Convert overload of that type.
        /// </summary>
        private static ErpLinkerDocuments Wczytaj(Type typ, string nazwa)
        {
            XmlSerializer serializer = new XmlSerializer(typ);
            using (FileStream stream = new FileStream(Plik(nazwa), FileMode.Open))
            {
                return PreDokumentConverter.Convert((dynamic)serializer.Deserialize(stream));
            }
        }

        /// <summary>
        /// Every sample holds one document FV 1/2024 with positions T-1 (2 x 10.50) and T-2
        /// (1.5 x 4.00); strony says which parties the format carries: B buyer Alfa, S seller Beta.
        /// </summary>
        [Theory]
        [InlineData(typeof(zensatia.XMLs.SymfoniaEFaktura.FormatXML), "SymfoniaEFaktura.xml", "BS")]
        [InlineData(typeof(zensatia.XMLs.Netkom.Invoices), "Netkom.xml", "BS")]
        [InlineData(typeof(zensatia.XMLs.Agromix.Dokument), "Agromix.xml", "BS")]
        [InlineData(typeof(zensatia.XMLs.Alice.DATA), "Alice.xml", "B")]
        [InlineData(typeof(zensatia.XMLs.HBM.Sprzedaz.BusinessManager), "HBMSprzedaz.xml", "B")]
        [InlineData(typeof(zensatia.XMLs.HBM.Zakup.BusinessManager), "HBMZakup.xml", "S")]
        [InlineData(typeof(zensatia.XMLs.Hasta.FAKTURA), "Hasta.xml", "BS")]
        [InlineData(typeof(zensatia.XMLs.KamsoftOsozEdi2012.Stylesheet), "KamsoftOsozEdi2012Stylesheet.xml", "BS")]
        [InlineData(typeof(zensatia.XMLs.KamsoftOsozEdi2012.Dokumenty), "KamsoftOsozEdi2012Dokumenty.xml", "BS")]
        [InlineData(typeof(zensatia.XMLs.Baselinker.Invoices), "Baselinker.xml", "B")]
        [InlineData(typeof(zensatia.XMLs.Proman.DocumentInvoice), "Proman.xml", "BS")]
        [InlineData(typeof(zensatia.XMLs.MDPrefabrykacja.EDocument), "MDPrefabrykacja.xml", "BS")]
        [InlineData(typeof(zensatia.XMLs.DocumentOrder2.DocumentOrder), "DocumentOrder2.xml", "B")]
        [InlineData(typeof(zensatia.XMLs.DocumentOrder3.Order), "DocumentOrder3.xml", "B")]
        [InlineData(typeof(zensatia.XMLs.BRStalco.DOKUMENT_WZ), "BRStalco.xml", "BS")]
        [InlineData(typeof(zensatia.XMLs.EETurbo.Invoice), "EETurbo.xml", "BS")]
        public void Format_DajeDokumentZKontrahentemIPozycjami(Type typ, string plik, string strony)
        {
            EDocument dok = Assert.Single(Wczytaj(typ, plik).Documents);

            Assert.Equal("FV 1/2024", dok.NumberExternal);
            Assert.Equal(strony.Contains("B") ? "Alfa Sp. z o.o.|1111111111" : null, dok.Buyer == null ? null : dok.Buyer.CompanyName + "|" + dok.Buyer.TaxID);
            Assert.Equal(strony.Contains("S") ? "Beta S.A.|2222222222" : null, dok.Seller == null ? null : dok.Seller.CompanyName + "|" + dok.Seller.TaxID);
            Assert.Equal(2, dok.Items.Count);
            Assert.Equal("T-1", string.IsNullOrEmpty(dok.Items[0].SKU) ? dok.Items[0].Name : dok.Items[0].SKU);
            Assert.Equal(2m, dok.Items[0].Quantity);
            Assert.Equal(10.50m, dok.Items[0].UnitPrice);
            Assert.Equal("T-2", string.IsNullOrEmpty(dok.Items[1].SKU) ? dok.Items[1].Name : dok.Items[1].SKU);
            Assert.Equal(1.5m, dok.Items[1].Quantity);
            Assert.Equal(4.00m, dok.Items[1].UnitPrice);
        }

        /// <summary>
        /// The purchase file has the sales file's root, so the sales serializer reads it; the
        /// sales converter, tried first, must then throw so that the chain reaches the purchase
        /// format.
        /// </summary>
        [Fact]
        public void HbmZakup_OdrzuconyPrzezKonwerterSprzedazy()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(zensatia.XMLs.HBM.Sprzedaz.BusinessManager));
            using (FileStream stream = new FileStream(Plik("HBMZakup.xml"), FileMode.Open))
            {
                var plik = (zensatia.XMLs.HBM.Sprzedaz.BusinessManager)serializer.Deserialize(stream);
                Assert.ThrowsAny<Exception>(() => PreDokumentConverter.Convert(plik));
            }
        }

        /// <summary>
        /// A purchase line with only the gross total keeps it as the gross value, not the net.
        /// </summary>
        [Fact]
        public void HbmZakup_PozycjaTylkoZBruttoZostajeBrutto()
        {
            string xml = "<BusinessManager><Invoices><Invoice Ref=\"ZAK/5\"><DocumentDate>2024-03-01</DocumentDate>"
                + "<TotalInclusiveAmount><Amount>123.00</Amount></TotalInclusiveAmount><TaxableAmount><Amount>100.00</Amount></TaxableAmount>"
                + "<InvoiceLines><InvoiceLine><Quantity>1</Quantity><TotalAmount><Amount>123.00</Amount></TotalAmount></InvoiceLine></InvoiceLines></Invoice></Invoices></BusinessManager>";
            var plik = (zensatia.XMLs.HBM.Zakup.BusinessManager)new XmlSerializer(typeof(zensatia.XMLs.HBM.Zakup.BusinessManager)).Deserialize(new StringReader(xml));

            DocumentItem pozycja = Assert.Single(Assert.Single(PreDokumentConverter.Convert(plik).Documents).Items);
            Assert.Equal((123m, -1m), (pozycja.AmountWithTax, pozycja.Amount));
        }

        /// <summary>
        /// The root Invoice is shared with formats of the other chain; an invoice without the
        /// format's lines is rejected, so the chain moves on.
        /// </summary>
        [Fact]
        public void BrakPozycji_BlednyPlikXml()
        {
            var plik = new zensatia.XMLs.EETurbo.Invoice { InvoiceNumber = "FV 1/2024" };

            Exception e = Assert.ThrowsAny<Exception>(() => PreDokumentConverter.Convert(plik));
            Assert.Equal("Błędny plik XML", e.Message);
        }
    }
}
