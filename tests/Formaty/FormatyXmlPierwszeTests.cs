/*
 * Reads each sample of the first-tried import formats through XmlSerializer and the matching
 * PreDokumentConverter.Convert overload, the same way Importer does, and checks the PreDokument
 * that results. Every sample must give the same document, so one set of assertions covers all
 * formats. A second theory checks that an earlier format with the same root refuses a later
 * format's file with the message Importer's chain waits for. A fact checks that the plain
 * PreDokument type cannot read the PreDokumentStr sample.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Xunit;
using zenrilor.PreEncjeERP;
using zensatia.XMLs;

namespace Tests
{
    /// <summary>
    /// The formats that Importer.PobierzXML tries first, from ComarchXL to Inv, each read from its sample file
    /// with the XmlSerializer and Convert call that Importer makes.
    /// </summary>
    public class FormatyXmlPierwszeTests
    {
        private static string Plik(string nazwa)
        {
            // Samples are read from dane/Formaty under the test output directory, so each file
            // must be there when the tests run.
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dane", "Formaty", nazwa);
        }

        /// <summary>
        /// Deserializes the file as the given type and calls the Convert overload of that type.
        /// </summary>
        private static PreDokument Wczytaj(Type typ, string nazwa)
        {
            XmlSerializer serializer = new XmlSerializer(typ);
            // FileMode.Open throws if the sample is missing, which fails the test before any
            // converter runs.
            using (FileStream stream = new FileStream(Plik(nazwa), FileMode.Open))
            {
                // The cast to dynamic resolves the overload at run time on the real type of the
                // deserialized object, so one helper reaches the Convert overload of every format.
                return PreDokumentConverter.Convert((dynamic)serializer.Deserialize(stream));
            }
        }

        [Theory]
        [InlineData(typeof(ComarchXL), "ComarchXL.xml")]
        [InlineData(typeof(zensatia.XMLs.Platon.DocumentInvoice), "Platon.xml")]
        [InlineData(typeof(ComarchOptima), "ComarchOptima.xml")]
        [InlineData(typeof(zensatia.XMLs.ComarchOptimaBezNameSpace.ComarchOptimaBezNameSpace), "ComarchOptimaBezNameSpace.xml")]
        [InlineData(typeof(InterCars), "InterCars.xml")]
        [InlineData(typeof(GreenMail24), "GreenMail24.xml")]
        [InlineData(typeof(zensatia.XMLs.PreDokumentStr.PreDokument), "PreDokumentStr.xml")]
        [InlineData(typeof(zensatia.XMLs.Wapro.Wapro), "Wapro.xml")]
        [InlineData(typeof(zensatia.XMLs.Firmatec.Firmatec), "Firmatec.xml")]
        [InlineData(typeof(zensatia.XMLs.Sage.SageSymfonia), "Sage.xml")]
        [InlineData(typeof(Document), "Document.xml")]
        [InlineData(typeof(zensatia.XMLs.Kamsoft.Kamsoft), "Kamsoft.xml")]
        [InlineData(typeof(zensatia.XMLs.KamsoftXsl.KamsoftXsl), "KamsoftXsl.xml")]
        [InlineData(typeof(zensatia.XMLs.Softwork.Softwork), "Softwork.xml")]
        [InlineData(typeof(zensatia.XMLs.Invoice2.Invoice), "Invoice2.xml")]
        [InlineData(typeof(zensatia.XMLs.Mistral.Faktura), "Mistral.xml")]
        [InlineData(typeof(zensatia.XMLs.Also.Invoice), "Also.xml")]
        [InlineData(typeof(zensatia.XMLs.Faktura.Faktura), "Faktura.xml")]
        [InlineData(typeof(zensatia.XMLs.Inv.Inv), "Inv.xml")]
        public void Format_DajeDokumentZKontrahentemIPozycjami(Type typ, string plik)
        {
            PreDokument dok = Wczytaj(typ, plik);

            // Every sample must give these values: the date is compared without its time, and the
            // name has Polish letters. T-2's price of 0.35 means fractional prices must come
            // through each format unchanged.
            Assert.Equal("FV 7/2024", dok.NumerZewnetrzny);
            Assert.Equal(new DateTime(2024, 3, 15), dok.DataUtworzenia.Date);
            Assert.Equal("Hurtownia Żółw sp. z o.o.", dok.Klient.Nazwa);
            Assert.Equal("5250001009", dok.Klient.NIP);
            Assert.Equal(2, dok.Produkty.Count);
            Assert.Equal(("T-1", 2m, 12.50m, 23m), (dok.Produkty[0].Towar.Symbol, dok.Produkty[0].Ilosc, dok.Produkty[0].CenaNettoPoRabacie, dok.Produkty[0].Vat));
            Assert.Equal(("T-2", 4m, 0.35m, 8m), (dok.Produkty[1].Towar.Symbol, dok.Produkty[1].Ilosc, dok.Produkty[1].CenaNettoPoRabacie, dok.Produkty[1].Vat));
        }

        /// <summary>
        /// Of two formats with the same root, the earlier one refuses the later one's file, so
        /// Importer's chain reaches the later one.
        /// </summary>
        [Theory]
        [InlineData(typeof(zensatia.XMLs.Invoice2.Invoice), "Also.xml")]
        [InlineData(typeof(zensatia.XMLs.Mistral.Faktura), "Faktura.xml")]
        public void WczesniejszyFormat_OdrzucaPlikPozniejszego(Type wczesniejszy, string plik)
        {
            // A refusal counts only when it carries this exact message, so any other exception,
            // such as a deserialization error, fails the message assertion.
            Exception blad = Assert.ThrowsAny<Exception>(() => Wczytaj(wczesniejszy, plik));
            Assert.Equal("Błędny plik XML", blad.Message);
        }

        [Fact]
        public void PreDokument_OdrzucaPlikPreDokumentStr()
        {
            Assert.ThrowsAny<Exception>(() =>
            {
                // Deserializing the PreDokumentStr sample as the plain PreDokument type must
                // throw, so that file can be read only through
                // zensatia.XMLs.PreDokumentStr.PreDokument.
                XmlSerializer serializer = new XmlSerializer(typeof(PreDokument));
                using (FileStream stream = new FileStream(Plik("PreDokumentStr.xml"), FileMode.Open))
                {
                    serializer.Deserialize(stream);
                }
            });
        }
    }
}
