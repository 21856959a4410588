using System;
using erpLinker_EDI_XML;
using zenrilor.PreEncjeERP;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// Converts the Symfonia e-invoices; each needs a number and at least one position.
        /// </summary>
        public static ErpLinkerDocuments Convert(SymfoniaEFaktura.FormatXML xml)
        {
            if (!(xml?.Dokument?.Count > 0))
            {
                throw new Exception("Błędny plik XML");
            }

            ErpLinkerDocuments wynik = new ErpLinkerDocuments();
            foreach (var dok in xml.Dokument)
            {
                if (string.IsNullOrWhiteSpace(dok?.NumerDokumentu) || !(dok.Pozycje?.Count > 0))
                {
                    throw new Exception("Błędny plik XML");
                }

                EDocument dokument = new EDocument
                {
                    NumberExternal = dok.NumerDokumentu,
                    CreationDate = dok.DataWystawienia,
                    DeliveryDate = dok.DataSprzedazy,
                    PaymentDueDate = dok.TerminPlatnosci,
                    Currency = dok.Waluta,
                    Seller = AdresEdi(dok.Sprzedawca),
                    Buyer = AdresEdi(dok.Nabywca)
                };
                dokument.Summary.Subtotal = Funkcje.PobierzDecimal(dok.WartoscNetto) ?? 0m;
                dokument.Summary.Tax = Funkcje.PobierzDecimal(dok.WartoscVat) ?? 0m;
                dokument.Summary.TotalWithTax = Funkcje.PobierzDecimal(dok.WartoscBrutto) ?? 0m;

                foreach (var poz in dok.Pozycje)
                {
                    decimal cena = LiczbaEdi(poz.CenaNetto);
                    dokument.Items.Add(new DocumentItem
                    {
                        SKU = poz.Kod,
                        Name = poz.Nazwa,
                        Quantity = LiczbaEdi(poz.Ilosc),
                        UnitOfMeasure = poz.Jm,
                        UnitPrice = cena,
                        UnitPriceAfterDiscount = cena,
                        Amount = Funkcje.PobierzDecimal(poz.WartoscNetto) ?? 0m,
                        TaxCode = poz.StawkaVat
                    });
                }
                wynik.Documents.Add(dokument);
            }
            return wynik;
        }

        private static AddressData AdresEdi(SymfoniaEFaktura.Podmiot p)
        {
            return p == null ? null : new AddressData
            {
                CompanyName = p.Nazwa,
                TaxID = p.NIP,
                Street = p.Ulica,
                PostCode = p.KodPocztowy,
                City = p.Miejscowosc,
                Country = p.Kraj
            };
        }

        /// <summary>
        /// A number the EDI formats of this chain require; missing or bad text rejects the file,
        /// so the chain moves on to the next format.
        /// </summary>
        private static decimal LiczbaEdi(string tekst)
        {
            return Funkcje.PobierzDecimal(tekst) ?? throw new Exception("Błędny plik XML");
        }
    }
}
