using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Xunit;
using zenrilor.PreEncjeERP;
using zensatia.XMLs;

namespace Tests
{
    /// <summary>
    /// The later formats that Importer.PobierzXML tries, from Bagpol to WortmannInvoice, each read from its sample file with the
    /// XmlSerializer and Convert call that Importer makes.
    /// </summary>
    public class FormatyXmlDalszeTests
    {
        /// <summary>
        /// Deserializes the file as the given type and calls the Convert overload of that type;
        /// a list converter's result is returned as it is.
        /// </summary>
        private static object Wczytaj(Type typ, string plik)
        {
            XmlSerializer serializer = new XmlSerializer(typ);
            using (FileStream stream = new FileStream(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dane", "Formaty", plik), FileMode.Open))
            {
                return PreDokumentConverter.Convert((dynamic)serializer.Deserialize(stream));
            }
        }

        /// <summary>
        /// Every sample holds document FV/1/2026 with lines A1 (2 × 10.50, VAT 23) and B2
        /// (1 × 4.00, VAT 8); the counterparty is checked by its symbol (NIP), null where the
        /// format names none.
        /// </summary>
        [Theory]
        [InlineData(typeof(zensatia.XMLs.Bagpol.Root), "Bagpol.xml", "5260001246")]
        [InlineData(typeof(zensatia.XMLs.TelForceOne.WYMIANA_DANYCH), "TelForceOne.xml", "5260001246")]
        [InlineData(typeof(zensatia.XMLs.DocumentOrder.Document), "DocumentOrder.xml", "5260001246")]
        [InlineData(typeof(zensatia.XMLs.Delha.DOKUMENT), "Delha.xml", "5260001246")]
        [InlineData(typeof(zensatia.XMLs.OracleReportInvoices.INVOICES), "OracleReportInvoices.xml", "5260001246")]
        [InlineData(typeof(zensatia.XMLs.AB.Root), "AB.xml", "5260001246")]
        [InlineData(typeof(zensatia.XMLs.Liber.Import), "Liber.xml", "5260001246")]
        [InlineData(typeof(zensatia.XMLs.Azymut.Faktura), "Azymut.xml", "5260001246")]
        [InlineData(typeof(zensatia.XMLs.PdmSuw.DocumentElement), "PdmSuw.xml", "5260001246")]
        [InlineData(typeof(zensatia.XMLs.PromonotesCrm.DocumentInvoice), "PromonotesCrm.xml", "5260001246")]
        [InlineData(typeof(zensatia.XMLs.Ceneo.List), "Ceneo.xml", "5260001246")]
        [InlineData(typeof(zensatia.XMLs.MarkoBabyProducts.PRODUCTS), "MarkoBabyProducts.xml", null)]
        [InlineData(typeof(zensatia.XMLs.OasisInvoice.OasisInvoice), "OasisInvoice.xml", "5260001246")]
        [InlineData(typeof(zensatia.XMLs.Carrefour.DocumentOrder), "Carrefour.xml", "5260001246")]
        [InlineData(typeof(zensatia.XMLs.Makro.TAS), "Makro.xml", "5260001246")]
        [InlineData(typeof(XmlOne), "XmlOne.xml", null)]
        [InlineData(typeof(zensatia.XMLs.ISDOC_CZ.Invoice), "ISDOC_CZ.xml", "5260001246")]
        [InlineData(typeof(zensatia.XMLs.InvoiceHydro.Invoice), "InvoiceHydro.xml", "5260001246")]
        [InlineData(typeof(zensatia.XMLs.Diamond.Faktura), "Diamond.xml", "5260001246")]
        [InlineData(typeof(zensatia.XMLs.DokPozycjaBezKh.DOK), "DokPozycjaBezKh.xml", null)]
        [InlineData(typeof(zensatia.XMLs.WortmannInvoice.INVOICES), "WortmannInvoice.xml", "5260001246")]
        public void Format_DajeDokumentZKontrahentemIPozycjami(Type typ, string plik, string kontrahent)
        {
            object wynik = Wczytaj(typ, plik);
            PreDokument dok = wynik as PreDokument ?? Assert.Single((List<PreDokument>)wynik);

            Assert.Equal("FV/1/2026", dok.NumerZewnetrzny);
            Assert.Equal(new DateTime(2026, 3, 2), dok.DataUtworzenia.Date);
            Assert.Equal(kontrahent, dok.Klient?.Symbol);
            Assert.Equal(2, dok.Produkty.Count);
            Assert.Equal(("A1", 2m, 10.50m, 23m), (dok.Produkty[0].Towar.Symbol, dok.Produkty[0].Ilosc, dok.Produkty[0].CenaNettoPoRabacie, dok.Produkty[0].Vat));
            Assert.Equal(("B2", 1m, 4m, 8m), (dok.Produkty[1].Towar.Symbol, dok.Produkty[1].Ilosc, dok.Produkty[1].CenaNettoPoRabacie, dok.Produkty[1].Vat));
        }

        /// <summary>
        /// Of two formats with the same root, the earlier one refuses the later one's file (it
        /// throws, or a list converter gives an empty list), so Importer's chain reaches the later
        /// one. The AB row shows that a list converter gives an empty list, not null; the EETurbo row
        /// is the EDI chain, which Importer tries first for the whole folder.
        /// </summary>
        [Theory]
        [InlineData(typeof(zensatia.XMLs.OracleReportInvoices.INVOICES), "WortmannInvoice.xml")]
        [InlineData(typeof(zensatia.XMLs.Bagpol.Root), "AB.xml")]
        [InlineData(typeof(zensatia.XMLs.AB.Root), "Bagpol.xml")]
        [InlineData(typeof(zensatia.XMLs.Azymut.Faktura), "Diamond.xml")]
        [InlineData(typeof(zensatia.XMLs.Mistral.Faktura), "Azymut.xml")]
        [InlineData(typeof(zensatia.XMLs.Faktura.Faktura), "Azymut.xml")]
        [InlineData(typeof(zensatia.XMLs.Mistral.Faktura), "Diamond.xml")]
        [InlineData(typeof(zensatia.XMLs.Faktura.Faktura), "Diamond.xml")]
        [InlineData(typeof(zensatia.XMLs.Invoice2.Invoice), "InvoiceHydro.xml")]
        [InlineData(typeof(zensatia.XMLs.Also.Invoice), "InvoiceHydro.xml")]
        [InlineData(typeof(Document), "DocumentOrder.xml")]
        [InlineData(typeof(zensatia.XMLs.EETurbo.Invoice), "InvoiceHydro.xml")]
        public void WczesniejszyFormat_OdrzucaPlikPozniejszego(Type wczesniejszy, string plik)
        {
            object wynik = null;
            Exception blad = Record.Exception(() => wynik = Wczytaj(wczesniejszy, plik));

            if (blad == null)
            {
                Assert.Empty((List<PreDokument>)wynik);
            }
            else
            {
                Assert.Equal("Błędny plik XML", blad.Message);
            }
        }
    }
}
