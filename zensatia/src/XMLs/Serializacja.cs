/*
 * Converts invoices already deserialized from five XML layouts into two target models: an EDI
 * document list for the DATA layout and both HBM variants, and a single PreDokument for the
 * ISDOC_CZ and Wortmann layouts. Each Convert overload first checks the root for the nodes it
 * needs and throws if they are missing. It then maps the header fields, totals and one party, and
 * builds items from the invoice lines. Numbers are read through PobierzDecimal, which throws on
 * blank or non-numeric text, so one bad value aborts the whole call rather than yielding a partial
 * result. The helpers are static and keep no state, and the file also holds Invoice and
 * InvoiceItem classes whose typed accessors wrap string-backed XML elements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using zensatia.XMLs.Alice;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// For each invoice in DATA, builds one EDocument with its number and dates, a due date
        /// derived from the payment term, gross and net totals, the buyer, and one item per invoice
        /// line.
        /// </summary>
        public static erpLinker_EDI_XML.ErpLinkerDocuments Convert(DATA xmlFull)
        {
            // The null-conditional chain sends a null DATA, Invoices node or Invoice list to the
            // same exception.
            if (xmlFull?.Invoices?.Invoice?.First() == null)
            {
                throw new Exception("Błędny plik XML");
            }

            erpLinker_EDI_XML.ErpLinkerDocuments result = new erpLinker_EDI_XML.ErpLinkerDocuments
            {
                Documents = new List<erpLinker_EDI_XML.EDocument>()
            };

            foreach (var xml in xmlFull.Invoices.Invoice)
            {
                // Number, creation date and delivery date are copied as raw text, without parsing.
                erpLinker_EDI_XML.EDocument preDokument = new erpLinker_EDI_XML.EDocument
                {
                    NumberExternal = xml.InvoiceName,
                    CreationDate = xml.CreateDate,
                    DeliveryDate = xml.SaleDate
                };

                // The due date is the creation date plus PayDayTerm days, so a term of "14" moves
                // the parsed creation date 14 days forward. If either value fails to parse, the
                // due date stays unset, and the result is formatted by ToString in the current
                // culture.
                if (int.TryParse(xml.PayDayTerm, out int termDni) && DateTime.TryParse(xml.CreateDate, out DateTime dataUtw))
                {
                    preDokument.PaymentDueDate = dataUtw.AddDays(termDni).ToString();
                }

                // Both totals are required, because PobierzDecimal throws on blank or non-numeric
                // text.
                preDokument.Summary.TotalWithTax = PobierzDecimal(xml.TotalGrosValue);
                preDokument.Summary.Subtotal = PobierzDecimal(xml.TotalNetValue);

                // A due date later than the delivery date marks the payment as trade credit;
                // otherwise PaymentTypeName is left untouched.
                if (preDokument.DeliveryDateField < preDokument.PaymentDueDateField)
                {
                    preDokument.PaymentTypeName = "Kredyt kupiecki";
                }

                preDokument.Buyer = new erpLinker_EDI_XML.AddressData
                {
                    CompanyName = xml.Customer?.Name,
                    TaxID = xml.Customer?.TaxNumber?.Replace("-", "")?.Replace(" ", ""),
                    City = xml.Customer?.Address?.City,
                    Street = xml.Customer?.Address?.Street,
                    StreetNumber = xml.Customer?.Address?.Number
                };

                preDokument.Items = new List<erpLinker_EDI_XML.DocumentItem>();

                // Each line becomes one item. Net value, gross value, quantity and net price must
                // all be numeric text, and the net price fills both the before-discount and
                // after-discount price.
                foreach (var item in xml.InvoiceItems.InvoiceItem)
                {
                    erpLinker_EDI_XML.DocumentItem dokumentPozycja = new erpLinker_EDI_XML.DocumentItem
                    {
                        Amount = PobierzDecimal(item.NetValue),
                        AmountWithTax = PobierzDecimal(item.GrosValue),
                        Name = item.Name,
                        Description = item.Name,
                        Quantity = PobierzDecimal(item.Quantity),
                        TaxCode = item.Tax,
                        UnitOfMeasure = item.UnitType?.Replace("pc.", "szt"),
                        UnitPrice = PobierzDecimal(item.NetPrice),
                        UnitPriceAfterDiscount = PobierzDecimal(item.NetPrice)
                    };
                    preDokument.Items.Add(dokumentPozycja);
                }

                result.Documents.Add(preDokument);
            }

            return result;
        }

        /// <summary>
        /// Builds one PreDokument from an ISDOC_CZ invoice. The supplier party becomes the Klient
        /// record, and each invoice line becomes a PrePozycja wrapping a new PreTowar.
        /// </summary>
        public static zenrilor.PreEncjeERP.PreDokument Convert(XMLs.ISDOC_CZ.Invoice xml)
        {
            if (xml == null || xml.InvoiceLines == null)
            {
                throw new Exception("Błędny plik XML");
            }

            zenrilor.PreEncjeERP.PreDokument result = new zenrilor.PreEncjeERP.PreDokument()
            {
                NumerZewnetrzny = xml.ID,
                TerminPlatnosci = zenrilor.PreEncjeERP.Funkcje.PobierzDate(xml.PaymentMeans?.Payment?.FirstOrDefault()?.Details?.PaymentDueDate),
                DataUtworzenia = zenrilor.PreEncjeERP.Funkcje.PobierzDate(xml.IssueDate).Value,
                DataDostawy = zenrilor.PreEncjeERP.Funkcje.PobierzDate(xml.TaxPointDate).Value,

            };

            // The gross total is copied only when LegalMonetaryTotal exists; no net total is set
            // here.
            if (xml.LegalMonetaryTotal != null)
            {
                result.WartoscPoRabacieBrutto = xml.LegalMonetaryTotal.TaxInclusiveAmountField;
            }

            // TerminPlatnosci takes PobierzDate's nullable result, so a missing due date makes
            // this lifted comparison false and leaves RodzajPlatnosci unset.
            if (result.DataUtworzenia < result.TerminPlatnosci)
            {
                result.RodzajPlatnosci = "Kredyt kupiecki";
            }

            result.Klient = new zenrilor.PreEncjeERP.PreKlient()
            {
                Nazwa = xml.AccountingSupplierParty.Party?.PartyName?.Name,
                NIP = xml.AccountingSupplierParty.Party?.PartyTaxScheme?.CompanyID,
                Symbol = xml.AccountingSupplierParty.Party?.PartyTaxScheme?.CompanyID,
                AdresGlowny = new zenrilor.PreEncjeERP.PreAdres()
                {
                    Nazwa = xml.AccountingSupplierParty.Party?.PartyName?.Name,
                    Kod = xml.AccountingSupplierParty.Party?.PostalAddress?.PostalZone,
                    Miasto = xml.AccountingSupplierParty.Party?.PostalAddress?.CityName,
                    Ulica = xml.AccountingSupplierParty.Party?.PostalAddress?.StreetName + " " + xml.AccountingSupplierParty.Party?.PostalAddress?.BuildingNumber,
                    Panstwo = xml.AccountingSupplierParty.Party?.PostalAddress?.Country?.IdentificationCode
                }
            };

            foreach (var item in xml.InvoiceLines.InvoiceLine)
            {
                zenrilor.PreEncjeERP.PreTowar pt = new zenrilor.PreEncjeERP.PreTowar();

                // A non-blank catalogue identifier overrides the line ID as the symbol; when both
                // are blank, Symbol is never assigned.
                if (!string.IsNullOrWhiteSpace(item.ID))
                    pt.Symbol = item.ID;
                if (!string.IsNullOrWhiteSpace(item.Item?.CatalogueItemIdentification?.ID))
                    pt.Symbol = item.Item?.CatalogueItemIdentification?.ID;

                pt.Nazwa = item.Item?.Description;
                pt.Opis = item.Item?.Description;

                // The unit price text is registered as the product's base price. The same price
                // then fills both the before-discount and after-discount price on the position.
                pt.DodajCeneTowaru(item.UnitPrice, zenrilor.PreEncjeERP.ERodzajCenyTowaru.Baza);

                pt.Vat = item.ClassifiedTaxCategory?.Percent;

                zenrilor.PreEncjeERP.PrePozycja dp = new zenrilor.PreEncjeERP.PrePozycja();
                dp.Towar = pt;
                dp.CenaNettoPrzedRabatem = item.UnitPriceField;
                dp.CenaNettoPoRabacie = item.UnitPriceField;
                dp.Ilosc = item.InvoicedQuantity.TextField;

                // A missing or non-numeric percent gives a null VAT on the position instead of
                // aborting, while pt.Vat above keeps the raw text.
                dp.Vat = PobierzDecimalNullable(item.ClassifiedTaxCategory.Percent);

                result.Produkty.Add(dp);
            }

            return result;
        }

        /// <summary>
        /// Builds one PreDokument from a Wortmann file holding a single INVOICE. The sender ID
        /// becomes the client symbol, the shipment address becomes the delivery address, and each
        /// LINE becomes a product position.
        /// </summary>
        public static zenrilor.PreEncjeERP.PreDokument Convert(XMLs.WortmannInvoice.INVOICES xml)
        {
            if (xml == null || xml.INVOICE == null || xml.INVOICE.HEADER == null)
            {
                throw new Exception("Błędny plik XML");
            }

            zenrilor.PreEncjeERP.PreDokument result = new zenrilor.PreEncjeERP.PreDokument
            {
                NumerZewnetrzny = xml.INVOICE.HEADER.DOCUMENT_ID
            };

            // DOCUMENT_DATE is read as eight packed digits (year, month, day) and rejoined with
            // dashes before parsing, so a shorter value makes Substring throw. The delivery date
            // copies the creation date because only one date is read.
            string y = xml.INVOICE.HEADER.DOCUMENT_DATE.Substring(0, 4);
            string m = xml.INVOICE.HEADER.DOCUMENT_DATE.Substring(4, 2);
            string d = xml.INVOICE.HEADER.DOCUMENT_DATE.Substring(6, 2);
            result.DataUtworzenia = zenrilor.PreEncjeERP.Funkcje.PobierzDate(y + "-" + m + "-" + d).Value;
            result.DataDostawy = result.DataUtworzenia;

            if (xml.INVOICE.LINES.SUMMARY != null)
            {
                decimal? t;
                t = zenrilor.PreEncjeERP.Funkcje.PobierzDecimal(xml.INVOICE.LINES.SUMMARY.INVOICE_AMOUNT);
                // A lifted comparison with null is false, so a null result, a zero or a negative
                // amount leaves that total unset.
                if (t > 0)
                    result.WartoscPoRabacieNetto = t.Value;
                t = zenrilor.PreEncjeERP.Funkcje.PobierzDecimal(xml.INVOICE.LINES.SUMMARY.INVOICE_AMOUNT_INCL_VAT);
                if (t > 0)
                    result.WartoscPoRabacieBrutto = t.Value;
            }

            // TerminPlatnosci is not assigned in this method, so this branch depends on whatever
            // value the new PreDokument holds.
            if (result.DataUtworzenia < result.TerminPlatnosci)
            {
                result.RodzajPlatnosci = "Kredyt kupiecki";
            }

            string waluta = xml.INVOICE.HEADER.BUY.CURRENCY;
            // PLN in any letter case leaves Waluta untouched, so only other currencies are
            // recorded.
            if (!string.IsNullOrWhiteSpace(waluta) && waluta.ToUpper() != "PLN")
            {
                result.Waluta = waluta;
            }

            //sprzedawca
            result.Klient = new zenrilor.PreEncjeERP.PreKlient()
            {
                Symbol = xml.INVOICE.ENVELOPE.SENDER_ID
            };

            //nabywca
            result.AdresDostawy = new zenrilor.PreEncjeERP.PreAdres()
            {
                Nazwa = xml.INVOICE.HEADER?.SHIPMENT?.ADDRESS?.NAME1,
                Ulica = xml.INVOICE.HEADER?.SHIPMENT?.ADDRESS?.ADDRESS1,
                Telefon = xml.INVOICE.HEADER?.SHIPMENT?.ADDRESS?.CONTACT_PERSON,
                Kod = xml.INVOICE.HEADER?.SHIPMENT?.ADDRESS?.POSTCODE,
                Miasto = xml.INVOICE.HEADER?.SHIPMENT?.ADDRESS?.CITY
            };

            foreach (var item in xml.INVOICE.LINES.LINE)
            {
                // ITEM_NO serves as both symbol and name, because the line supplies no separate
                // description.
                zenrilor.PreEncjeERP.PreTowar pt = new zenrilor.PreEncjeERP.PreTowar();

                pt.Symbol = item.ITEM_NO;
                pt.Nazwa = item.ITEM_NO;
                // ToUpper turns "Stück" into "STÜCK", so any casing of that unit maps to "szt.";
                // all other units pass through as written.
                if (item.UNIT.ToUpper() == "STÜCK")
                {
                    pt.JM = "szt.";
                }
                else
                {
                    pt.JM = item.UNIT;
                }

                pt.DodajCeneTowaru(item.ITEM_PRICE, zenrilor.PreEncjeERP.ERodzajCenyTowaru.Baza);

                zenrilor.PreEncjeERP.PrePozycja dp = new zenrilor.PreEncjeERP.PrePozycja();
                // VAT is set on both the product and the position only when the percent is
                // non-blank; otherwise both stay unset.
                if (!string.IsNullOrWhiteSpace(item.VAT_PERCENT))
                {
                    pt.Vat = item.VAT_PERCENT;
                    dp.Vat = zenrilor.PreEncjeERP.Funkcje.PobierzDecimal(item.VAT_PERCENT);
                }

                dp.Towar = pt;
                // The price is parsed once for each price field, and a null parse result throws,
                // so every line needs a readable price. The quantity uses .Value and likewise
                // needs a parsable value.
                dp.CenaNettoPrzedRabatem = zenrilor.PreEncjeERP.Funkcje.PobierzDecimal(item.ITEM_PRICE) ?? throw new Exception("Błąd odczytu ceny");
                dp.CenaNettoPoRabacie = zenrilor.PreEncjeERP.Funkcje.PobierzDecimal(item.ITEM_PRICE) ?? throw new Exception("Błąd odczytu ceny");
                dp.Ilosc = zenrilor.PreEncjeERP.Funkcje.PobierzDecimal(item.QUANTITY).Value;

                result.Produkty.Add(dp);
            }

            return result;
        }

        /// <summary>
        /// Converts HBM sales invoices into EDI documents, with the debtor as buyer. Text lines and
        /// lines without amounts are folded into the document description instead of becoming
        /// items.
        /// </summary>
        public static erpLinker_EDI_XML.ErpLinkerDocuments Convert(XMLs.HBM.Sprzedaz.BusinessManager xml)
        {
            if (xml?.Invoices?.Invoice == null)
            {
                throw new Exception("Błędny plik XML - brak danych faktur.");
            }

            erpLinker_EDI_XML.ErpLinkerDocuments result = new erpLinker_EDI_XML.ErpLinkerDocuments();

            foreach (var xmlInvoice in xml.Invoices.Invoice)
            {
                // Every sales invoice must carry Ref, which becomes the external number and
                // appears in later error messages.
                if (string.IsNullOrWhiteSpace(xmlInvoice.Ref))
                {
                    throw new Exception("W pliku XML znajduje się faktura bez numeru referencyjnego (brak atrybutu Ref).");
                }

                erpLinker_EDI_XML.EDocument preDokument = new erpLinker_EDI_XML.EDocument
                {
                    NumberExternal = xmlInvoice.Ref,
                    CreationDate = xmlInvoice.DocumentDate,
                };

                // The presence of a due date alone marks the document as trade credit; its text is
                // copied without parsing.
                if (xmlInvoice.DueDates?.DueDate != null)
                {
                    preDokument.PaymentDueDate = xmlInvoice.DueDates.DueDate.Text;
                    preDokument.PaymentTypeName = "Kredyt kupiecki";
                }

                if (!string.IsNullOrWhiteSpace(xmlInvoice.Currency?.Code))
                {
                    preDokument.Currency = xmlInvoice.Currency.Code;
                }

                // ---------------------------------------------------------
                // 2. Sumy (Validacja)
                // ---------------------------------------------------------
                if (xmlInvoice.TotalInclusiveAmount == null)
                    throw new Exception($"Faktura {preDokument.NumberExternal}: Brak węzła TotalInclusiveAmount.");

                // Gross and net totals are mandatory nodes; the VAT amount is optional and is set
                // only when non-blank.
                preDokument.Summary.TotalWithTax = PobierzDecimal(xmlInvoice.TotalInclusiveAmount.Amount);

                if (xmlInvoice.TaxableAmount == null)
                    throw new Exception($"Faktura {preDokument.NumberExternal}: Brak węzła TaxableAmount.");

                preDokument.Summary.Subtotal = PobierzDecimal(xmlInvoice.TaxableAmount.Amount);

                if (!string.IsNullOrWhiteSpace(xmlInvoice.VATAmount?.Amount))
                {
                    preDokument.Summary.Tax = PobierzDecimal(xmlInvoice.VATAmount.Amount);
                }

                // ---------------------------------------------------------
                // 3. Nabywca (Debtor)
                // ---------------------------------------------------------
                if (xmlInvoice.Debtor?.Customer != null)
                {
                    // Each address field is read through a null-conditional, so a missing Address
                    // leaves those fields null.
                    var addr = xmlInvoice.Debtor.Customer.Address;

                    preDokument.Buyer = new erpLinker_EDI_XML.AddressData
                    {
                        CompanyName = SanitizeText(xmlInvoice.Debtor.Customer.Name),
                        TaxID = xmlInvoice.Debtor.Customer.VATNumber?.Replace("-", "")?.Replace(" ", "")?.Replace("PL", ""),
                        Reference = SanitizeText(xmlInvoice.Debtor.Customer.Keyword),
                        // Adres
                        City = SanitizeText(addr?.City),
                        PostCode = addr?.PostalCode,
                        Country = addr?.Country?.ISOCode,
                        Phone = addr?.Phone,
                        Email = addr?.Email,
                        Street = SanitizeText(string.Join(" ", new[] { addr?.AddressLine1, addr?.AddressLine2, addr?.AddressLine3 }.Where(s => !string.IsNullOrWhiteSpace(s))))
                    };
                }

                // ---------------------------------------------------------
                // 4. Pozycje
                // ---------------------------------------------------------
                if (xmlInvoice.InvoiceLines?.InvoiceLine == null)
                {
                    throw new Exception($"Faktura {preDokument.NumberExternal} nie posiada żadnych pozycji.");
                }

                int lineIndex = 0;
                foreach (var xmlLine in xmlInvoice.InvoiceLines.InvoiceLine)
                {
                    // Linie czysto tekstowe (Type="text") lub bez kwot trafiają do opisu dokumentu
                    if (xmlLine.Type == "text" || (xmlLine.PricePerUnit == null && xmlLine.TotalAmount == null && xmlLine.TaxableAmount == null))
                    {
                        var txt = SanitizeText(xmlLine.Descriptions?.Description?.Text);
                        if (!string.IsNullOrWhiteSpace(txt))
                        {
                            // Description starts null, so the first text line gives null + " " +
                            // txt, which Trim reduces to txt. Later lines are appended after a
                            // single space.
                            preDokument.Description = SanitizeText((preDokument.Description + " " + txt).Trim());
                        }
                    }
                    else
                    {
                        // Linia z produktem
                        lineIndex++;

                        string sku = xmlLine.Product?.Ref;
                        // When the product has no Ref, the description's Ref becomes the SKU.
                        if (string.IsNullOrEmpty(sku))
                        {
                            sku = xmlLine.Descriptions.Description.Ref;
                        }

                        var pozycja = new erpLinker_EDI_XML.DocumentItem
                        {
                            SKU = sku,
                            Name = SanitizeText(xmlLine.Descriptions?.Description?.Text) ?? "Brak nazwy",
                            UnitOfMeasure = "szt",
                            Quantity = string.IsNullOrWhiteSpace(xmlLine.QuantityInvoiced) ? 1m : PobierzDecimal(xmlLine.QuantityInvoiced)
                        };

                        if (!string.IsNullOrWhiteSpace(xmlLine.VAT?.Percentage))
                        {
                            pozycja.TaxRate = PobierzDecimal(xmlLine.VAT.Percentage);
                        }

                        // Walidacja i Przypisanie cen jednostkowych ORAZ w walucie dokumentu
                        if (xmlLine.PricePerUnit == null)
                            throw new Exception($"Faktura {preDokument.NumberExternal}, pozycja {lineIndex}: Brak ceny jednostkowej (PricePerUnit).");

                        // PricePerUnit and TaxableAmount are required on every product line; if
                        // either is missing, the thrown message carries the invoice number and
                        // line index.
                        decimal unitPrice = PobierzDecimal(xmlLine.PricePerUnit.Amount);

                        pozycja.UnitPrice = unitPrice;
                        pozycja.UnitPriceAfterDiscount = unitPrice;

                        // Walidacja i Przypisanie wartości netto pozycji
                        if (xmlLine.TaxableAmount == null)
                            throw new Exception($"Faktura {preDokument.NumberExternal}, pozycja {lineIndex}: Brak wartości netto.");

                        // Only the net amount is stored; the line's gross TotalAmount is not read
                        // on this path.
                        pozycja.Amount = PobierzDecimal(xmlLine.TaxableAmount.Amount);


                        preDokument.Items.Add(pozycja);
                    }
                }

                result.Documents.Add(preDokument);
            }

            return result;
        }

        /// <summary>
        /// Converts HBM purchase invoices into EDI documents, taking the creditor as seller. Every
        /// line becomes an item named after its material.
        /// </summary>
        public static erpLinker_EDI_XML.ErpLinkerDocuments Convert(XMLs.HBM.Zakup.BusinessManager xml)
        {
            if (xml?.Invoices?.Invoice == null)
            {
                throw new Exception("Błędny plik XML - brak danych faktur zakupu.");
            }

            erpLinker_EDI_XML.ErpLinkerDocuments result = new erpLinker_EDI_XML.ErpLinkerDocuments();

            foreach (var xmlInvoice in xml.Invoices.Invoice)
            {
                // UWAGA: W zakupach dostawca nazywa dokument po swojemu. Weźmy numer wprowadzony przez dostawcę zamiast Ref.
                var preDokument = new erpLinker_EDI_XML.EDocument
                {
                    NumberExternal = SanitizeText(!string.IsNullOrWhiteSpace(xmlInvoice.SupplierDocumentNumber) ? xmlInvoice.SupplierDocumentNumber : xmlInvoice.Ref),
                    CreationDate = xmlInvoice.DocumentDate,
                };

                if (xmlInvoice.DueDates?.DueDate != null)
                {
                    preDokument.PaymentDueDate = xmlInvoice.DueDates.DueDate.Text;
                    preDokument.PaymentTypeName = "Kredyt kupiecki";
                }

                if (!string.IsNullOrWhiteSpace(xmlInvoice.Currency?.Code))
                {
                    preDokument.Currency = xmlInvoice.Currency.Code;
                }

                // 2. Obliczenie wartości zbiorczych (zmuszamy do obecności w funkcji)
                if (xmlInvoice.TotalInclusiveAmount == null)
                    throw new Exception($"Faktura zakupu {preDokument.NumberExternal}: Brak wartości brutto.");

                // Both totals must be present, and unlike the sales path no separate VAT amount is
                // read.
                preDokument.Summary.TotalWithTax = PobierzDecimal(xmlInvoice.TotalInclusiveAmount.Amount);

                if (xmlInvoice.TaxableAmount == null)
                    throw new Exception($"Faktura zakupu {preDokument.NumberExternal}: Brak wartości netto.");

                preDokument.Summary.Subtotal = PobierzDecimal(xmlInvoice.TaxableAmount.Amount);

                // 3. Dostawca (Creditor)
                if (xmlInvoice.Creditor?.Supplier != null)
                {
                    var addr = xmlInvoice.Creditor.Supplier.Address;

                    preDokument.Seller = new erpLinker_EDI_XML.AddressData
                    {
                        CompanyName = SanitizeText(xmlInvoice.Creditor.Supplier.Name),
                        TaxID = xmlInvoice.Creditor.Supplier.VATNumber?.Replace("-", "")?.Replace(" ", "")?.Replace("PL", ""),
                        Reference = SanitizeText(xmlInvoice.Creditor.Supplier.Keyword),
                        City = SanitizeText(addr?.City),
                        PostCode = addr?.PostalCode,
                        Country = addr?.Country?.ISOCode,
                        Phone = addr?.Phone,
                        Email = addr?.Email,
                        Street = SanitizeText(string.Join(" ", new[] { addr?.AddressLine1, addr?.AddressLine2, addr?.AddressLine3 }.Where(s => !string.IsNullOrWhiteSpace(s))))
                    };
                }

                // 4. Pozycje zakupowe
                if (xmlInvoice.InvoiceLines?.InvoiceLine == null)
                {
                    throw new Exception($"Faktura zakupu {preDokument.NumberExternal} nie posiada żadnych pozycji.");
                }

                int lineIndex = 0;
                foreach (var xmlLine in xmlInvoice.InvoiceLines.InvoiceLine)
                {
                    // Here lineIndex counts every line, since purchase lines are never skipped as
                    // text.
                    lineIndex++;
                    // Usługi w HBM nie mają produktu, mają opisową nazwę bazującą na materiale
                    string detailsName = SanitizeText(xmlLine.Material?.Description ?? xmlLine.Material?.Keyword) ?? "Brak nazwy (Towar/Materiał)";

                    var pozycja = new erpLinker_EDI_XML.DocumentItem
                    {
                        SKU = detailsName,
                        Name = detailsName,
                        UnitOfMeasure = "szt",
                        Quantity = string.IsNullOrWhiteSpace(xmlLine.Quantity) ? 1m : PobierzDecimal(xmlLine.Quantity)
                    };

                    // At least one of the net and gross values must exist; the net value wins when
                    // both are present.
                    if (xmlLine.TaxableAmount == null && xmlLine.TotalAmount == null)
                        throw new Exception($"Faktura zakupu {preDokument.NumberExternal}, pozycja {lineIndex}: Brak wartości netto i brutto.");

                    // A line with only the gross total keeps it as the gross value; Subiekt works
                    // out its net from the VAT rate.
                    if (xmlLine.TaxableAmount == null)
                    {
                        pozycja.AmountWithTax = PobierzDecimal(xmlLine.TotalAmount.Amount);
                    }
                    else
                    {
                        // Zakup FV zazwyczaj nie zawiera bezpośrednio DetailsPrice per unit w XML, obliczamy cenę na podstawie netto / ilość
                        decimal preciseNetAmount = PobierzDecimal(xmlLine.TaxableAmount.Amount);
                        pozycja.Amount = preciseNetAmount;

                        // The unit price is net divided by quantity: net 100 with quantity 4 gives
                        // 25, and quantity 3 gives 33.33… at decimal precision. A quantity of 0
                        // throws DivideByZeroException, and a gross-only line gets no unit price.
                        decimal unitPrice = preciseNetAmount / pozycja.Quantity;
                        pozycja.UnitPrice = unitPrice;
                        pozycja.UnitPriceAfterDiscount = unitPrice;
                    }

                    preDokument.Items.Add(pozycja);
                }

                result.Documents.Add(preDokument);
            }

            return result;
        }

        /// <summary>
        /// Null, empty or whitespace-only input is returned unchanged. Other input loses newlines,
        /// tabs and repeated spaces and is trimmed, so "m²\n  box" becomes "m2 box".
        /// </summary>
        private static string SanitizeText(string input)
        {
            if (string.IsNullOrWhiteSpace(input))
                return input;

            // Zastąpienie egzotycznego znaku "X²" na standardową wersję oraz usunięcie podwójnych białych znaków (enterów itp.)
            return System.Text.RegularExpressions.Regex.Replace(input.Replace("²", "2"), @"\s+", " ").Trim();
        }

        /// <summary>
        /// Derives a VAT rate as a fraction, not a percent: net 100 and gross 123 give 123/100 − 1
        /// = 0.23, rounded to two places. Any failure, including null input or a net of zero, is
        /// rethrown with the VAT-rate message prefix followed by the inner message.
        /// </summary>
        private static decimal WyliczStawkeVat(string nettoStr, string bruttoStr)
        {
            try
            {
                if (!decimal.TryParse(nettoStr.Trim().Replace(".", ","), out decimal netto))
                {
                    throw new Exception("Wartość netto nie była liczbą");
                }

                if (!decimal.TryParse(bruttoStr.Trim().Replace(".", ","), out decimal brutto))
                {
                    throw new Exception("Wartość brutto nie była liczbą");
                }

                return Math.Round((brutto / netto) - 1, 2);
            }
            catch (Exception e)
            {
                throw new Exception($"Błąd podczas wyliczania stawki VAT towaru z pliku - {e.Message}");
            }
        }

        /// <summary>
        /// Trims the input, turns "%" and "." into ",", and removes "PLN" and spaces, so "1 234.50
        /// PLN" becomes "1234,50" before parsing. Parsing uses the current culture, so a comma must
        /// be its decimal separator. Blank input throws before normalization, and a parse failure
        /// reports the normalized text.
        /// </summary>
        private static decimal PobierzDecimal(string input)
        {
            if (string.IsNullOrWhiteSpace(input))
            {
                throw new Exception("Podano pustą wartość liczbową");
            }

            input = input.Trim()
                .Replace("%", ",")
                .Replace(".", ",")
                .Replace("PLN", "")
                .Replace(" ", "")
                ;

            if (decimal.TryParse(input, out decimal result))
            {
                return result;
            }

            throw new Exception($"Wartość {input} nie jest liczbą");
        }

        /// <summary>
        /// Returns null for blank or non-numeric input where PobierzDecimal would throw.
        /// </summary>
        private static decimal? PobierzDecimalNullable(string input)
        {
            try
            {
                return PobierzDecimal(input);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Takes the first eight characters as year, month and day and parses them joined with
        /// dashes; characters past the eighth are ignored. Blank, too-short or invalid input
        /// returns null.
        /// </summary>
        private static DateTime? PobierzDateStamp(string input)
        {
            if (!string.IsNullOrWhiteSpace(input))
            {
                try
                {
                    string y = input.Substring(0, 4);
                    string m = input.Substring(4, 2);
                    string d = input.Substring(6, 2);
                    return DateTime.Parse(y + "-" + m + "-" + d);
                }
                catch (Exception)
                {
                }
            }
            return null;
        }
    }

    /// <summary>
    /// The ArrayOfInvoice root is mapped here to a single Invoice child element.
    /// </summary>
    [XmlRoot(ElementName = "ArrayOfInvoice")]
    public class XmlOne
    {
        public Invoice Invoice { get; set; }
    }

    /// <summary>
    /// The typed *Field accessors are XmlIgnore'd and backed by string properties that serialize
    /// under the *Field element names. As a result, malformed values deserialize as text and only
    /// read back as null, rather than failing deserialization.
    /// </summary>
    public class Invoice
    {
        public uint InvoiceCode { get; set; }
        public string InvoiceNumber { get; set; }
        public string PaymentType { get; set; }
        public DateTime CreatedDate { get; set; }
        public DateTime? DueDate { get; set; }
        [XmlIgnore] public DateTime? PaymentDateField
        {
            get
            {
                // Missing or unparsable PaymentDate text reads as null. The setter writes the
                // "yyyy-MM-ddTHH:mm:ss" form, and assigning null clears the text.
                return DateTime.TryParse(PaymentDate, out DateTime result) ? (DateTime?)result : null;
            }
            set
            {
                PaymentDate = value?.ToString("yyyy-MM-ddTHH:mm:ss");
            }
        }
        [XmlElement("PaymentDateField")] public string PaymentDate { get; set; }
        /// <summary>
        /// Same pattern as PaymentDateField: non-integer text reads as null, and the setter stores
        /// ToString of the value.
        /// </summary>
        [XmlIgnore] public int? DaysOfDelayField { get => int.TryParse(DaysOfDelay, out int result) ? (int?)result : null; set { DaysOfDelay = value?.ToString(); } }
        [XmlElement("DaysOfDelayField")] public string DaysOfDelay { get; set; }
        public decimal Total { get; set; }
        [XmlIgnore]
        public decimal? PaidField { get => decimal.TryParse(Paid?.Replace(".", ","), out decimal result) ? (decimal?)result : null; set { Paid = value?.ToString(); } }
        [XmlElement("PaidField")] public string Paid { get; set; }
        public decimal? RemainingPay { get; set; }
        public int? PaymentStatus { get; set; }
        public string Currency { get; set; }
        public string BranchAddress { get; set; }
        public string Evidence { get; set; }
        public bool? IsAllowedToCheckInvoices { get; set; }
        public List<InvoiceItem> Items { get; set; }
    }

    public class InvoiceItem
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string Quality { get; set; }
        public decimal Amount { get; set; }
        public string QuantityUnit { get; set; }
        public decimal Price { get; set; }
        public decimal PriceAfterDiscount { get; set; }
        public string Currency { get; set; }
        public decimal Discount { get; set; }
        public decimal DiscountPartner { get; set; }
        public decimal Vat { get; set; }
    }

}
