/*
 * Copies the products of an imported PreDokument onto a Subiekt document as positions, in two
 * passes over the same product list. The first pass turns each product into a goods id, using -1
 * for a null product and -2 for a one-off service, while reporting progress and checking for
 * cancellation through Worker. The second pass walks the list by the same index, creates each
 * position and fills quantity, VAT rate, unit, prices, values and delivery code. Automatic
 * recalculation stays off during that pass; the document is recalculated once at the end and only
 * then gets its document-level discount. Errors on a position are rethrown with that product's
 * symbol and name, except unit errors, which are only logged as warnings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using zenrilor.PreEncjeERP;

namespace NormeTor
{
    public partial class DokumentyHelper
    {
        private void DodajPozycje(InsERT.SuDokument dok, PreDokument preDokument)
        {
            // Rates below this threshold are read as fractions and multiplied by mnoznikStawkiVAT,
            // so 0.23 becomes 23 while 23 stays 23.
            int progStawkiUlamkowej = 1;
            int mnoznikStawkiVAT = 100;
            // Imported prices and values are written only when greater than -1, so -1 marks a
            // field that was not supplied, while 0 is still written.
            int CenyMinusJednaDecymla = -1;

            if (preDokument.TypDokumentu == ETypDokumentu_HandloMag.PA || preDokument.TypDokumentu == ETypDokumentu_HandloMag.RS)
            {
                dok.LiczonyOdCenBrutto = true;
            }
            // Holds exactly one entry per product, in product order: a goods id, -1 for a null
            // product, or -2 for a one-off service. The second loop reads it by the product index,
            // so each branch below must add one entry or throw.
            var ListaIdTowarow = new List<Int32>();

            InsERT.Towar subTowar = null;

            for (int idx_prod = 0; idx_prod < preDokument.Produkty.Count; idx_prod++)
            {
                var prod = preDokument.Produkty[idx_prod];

                // A null product still gets a -1 entry to keep the indexes aligned; the second
                // loop skips it but still reports progress for it.
                if (prod != null)
                {
                    if (!prod.UslugaJednorazowa)
                    {
                        // The label is built before the lookup so both the warning and the
                        // exception can name the product even when it was not found.
                        var informacjaZBledu = "[" + preDokument.Produkty[idx_prod].Towar?.Symbol + "] " + preDokument.Produkty[idx_prod].Towar?.Nazwa;
                        subTowar = NormeTor.Towary.Znajdz(prod.Towar);

                        if (subTowar != null)
                        {
                            // Only the identifier is kept, and the goods object is closed at once,
                            // so no goods object stays open across iterations.
                            ListaIdTowarow.Add(subTowar.Identyfikator);
                            subTowar.Zamknij();
                        }
                        else
                        {
                            // A missing product is downgraded to a one-off service only when the
                            // settings allow it; otherwise the whole import stops here.
                            if (NormeTor.Ustawienia.Towary_GdyNieZnaleziono == ETowaryAkcjaGdyNieZnaleziono.DodajJakoUslugeJednorazowa)
                            {
                                Worker?.ReportProgress(-1, new WiadomoscLoga("Nie znaleziono: " + informacjaZBledu + ": zostanie dodana jako usługa jednorazowa", ERodzajInfo.Ostrzezenie));
                                // -2 sends this product down the one-off-service path in the
                                // second loop, where its name comes from the product data instead
                                // of a goods record.
                                ListaIdTowarow.Add(-2);
                            }
                            else
                            {
                                throw new SystemException("Błąd wyszukiwania: " + informacjaZBledu + ": Subiekt nie wczytał wymaganej kartoteki mimo, że przed próbą importu została poprawnie dodana lub wyszukana.");
                            }
                        }
                    }
                    else
                    {
                        // Products already flagged as one-off services skip the goods lookup
                        // entirely.
                        ListaIdTowarow.Add(-2);
                    }
                }
                else
                {
                    ListaIdTowarow.Add(-1);
                }
                if (Worker != null)
                {
                    // This pass reports idx_prod, the number of products finished before this one,
                    // while the second pass reports idx_prod + 1.
                    Worker.ReportProgress(Funkcje.LiczProcent(idx_prod, preDokument.Produkty.Count), new WiadomoscLoga(idx_prod, preDokument.Produkty.Count, "Weryfikacja pozycji..."));
                    // Cancellation is checked after each product and surfaces as an ordinary
                    // exception, so the document gets no positions from this call.
                    if (Worker.CancellationPending)
                    {
                        throw new Exception("Zatrzymano przez użytkownika");
                    }
                }
            }

            // An empty product list, or one that holds only nulls, leaves nothing to add.
            if (ListaIdTowarow.Count == 0 || ListaIdTowarow.All(a => a == -1))
            {
                throw new Exception("Nie znaleziono pasujących pozycji");
            }

            // Switched off for the whole second loop and turned back on only after the last
            // position; the final Przelicz then runs once over all positions.
            dok.AutoPrzeliczanie = false;

            var nowePozycjeDokumentu = dok.Pozycje;
            dynamic subPozycjaDokumentu = null;
            dynamic subNastepnaPozycjaDokumentu = null;
            for (int idx_prod = 0; idx_prod < preDokument.Produkty.Count; idx_prod++)
            {
                if (preDokument.Produkty[idx_prod] != null)
                {
                    try
                    {
                        // The position count before adding lets the code detect, near the end of
                        // the iteration, whether adding produced more than one new entry.
                        var liczpoprzpoz = nowePozycjeDokumentu.Liczba;

                        if (ListaIdTowarow[idx_prod] == -2 || preDokument.Produkty[idx_prod].UslugaJednorazowa)
                        {
                            subPozycjaDokumentu = nowePozycjeDokumentu.DodajUslugeJednorazowa();

                            if (ListaIdTowarow[idx_prod] == -2 || preDokument.Produkty[idx_prod].UslugaJednorazowa)
                            {
                                // The product's own one-off name wins. When it is blank, a name is
                                // derived from the product's Towar data, and a still-blank result
                                // aborts this position.
                                var nazwa = preDokument.Produkty[idx_prod].UslugaJednorazowaNazwa;

                                if (string.IsNullOrWhiteSpace(nazwa))
                                {
                                    nazwa = PobierzNazweDlaUslugiJednorazowej(preDokument.Produkty[idx_prod].Towar);
                                }

                                if (string.IsNullOrWhiteSpace(nazwa))
                                {
                                    // The position number in the message is 1-based, so the first
                                    // product is reported as 1.
                                    throw new Exception("Nie można dodać usługi jednorazowej bez nazwy. Uzupełnij nazwę usługi jednorazowej (lub podaj nazwę w danych towaru) dla pozycji: " + (idx_prod + 1));
                                }
                                subPozycjaDokumentu.UslJednNazwa = nazwa;

                                // The PKWiU falls back to the one on Towar and is written only
                                // when non-blank, so a missing code leaves the position's current
                                // value.
                                var pkwiu = preDokument.Produkty[idx_prod].UslugaJednorazowaPKWiU;

                                if (string.IsNullOrWhiteSpace(pkwiu))
                                {
                                    if (preDokument.Produkty[idx_prod].Towar?.PKWiU != null)
                                    {
                                        pkwiu = preDokument.Produkty[idx_prod].Towar?.PKWiU;
                                    }
                                }
                                if (!string.IsNullOrWhiteSpace(pkwiu))
                                {
                                    subPozycjaDokumentu.UslJednPKWiU = pkwiu;
                                }
                            }
                            else
                            {

                                var nazwa = PobierzNazweDlaUslugiJednorazowej(preDokument.Produkty[idx_prod].Towar);

                                if (preDokument.Produkty[idx_prod].Towar == null || string.IsNullOrEmpty(nazwa))
                                {
                                    throw new Exception("Błąd dodawania jako usługa jednorazowa nieznalezionej pozycji - Brak nazwy lub symbolu. Uzupełnij dane pozycji nr: " + (idx_prod + 1));
                                }

                                subPozycjaDokumentu.UslJednNazwa = nazwa;

                                if (!string.IsNullOrWhiteSpace(preDokument.Produkty[idx_prod].Towar.PKWiU)) subPozycjaDokumentu.UslJednPKWiU = preDokument.Produkty[idx_prod].Towar.PKWiU;
                            }
                        }
                        else
                        {
                            subPozycjaDokumentu = nowePozycjeDokumentu.Dodaj(ListaIdTowarow[idx_prod]);
                        }
                        // Negative quantities are clamped, so -3 is entered as 0.
                        subPozycjaDokumentu.IloscJm = preDokument.Produkty[idx_prod].Ilosc < 0 ? 0 : preDokument.Produkty[idx_prod].Ilosc;

                        // The whole VAT block runs only when the import gives a numeric rate or a
                        // symbol; otherwise the position keeps the VatId it was created with.
                        if (preDokument.Produkty[idx_prod].Vat != null || preDokument.Produkty[idx_prod].VatSymbol.IsNotEmpty())
                        {
                            StawkaVAT subStawkaVAT = null;
                            StawkaVAT subStawkaVATMozliweBezPanstwa = null;
                            int? idpanstwa = null;
                            try
                            {
                                // A failed country lookup is swallowed and leaves idpanstwa null,
                                // the same as no country.
                                idpanstwa = NormeTor.Klienci.IdPanstwa(dok.KontrahentId);
                            }
                            catch { }
                            // Country id 1 is folded into null, which is also the value shown as
                            // "Polska" in the log message below.
                            if (idpanstwa == 1)
                            {
                                idpanstwa = null;
                            }
                            // These symbols are always looked up among rates without a country,
                            // whatever the customer's country is.
                            if (preDokument.Produkty[idx_prod].VatSymbol?.ToLower() == "np" || preDokument.Produkty[idx_prod].VatSymbol?.ToLower() == "npo" || preDokument.Produkty[idx_prod].VatSymbol?.ToLower() == "ex" || preDokument.Produkty[idx_prod].VatSymbol?.ToLower() == "ue" || preDokument.Produkty[idx_prod].VatSymbol?.ToLower() == "oo")
                            {
                                idpanstwa = null;
                            }

                            // A null rate compares as false here and stays null. Example: 0.08
                            // becomes 8, and 0 becomes 0.
                            if (preDokument.Produkty[idx_prod].Vat < progStawkiUlamkowej)
                            {
                                preDokument.Produkty[idx_prod].Vat = preDokument.Produkty[idx_prod].Vat * mnoznikStawkiVAT;
                            }

                            if (!string.IsNullOrWhiteSpace(preDokument.Produkty[idx_prod].VatSymbol))
                            {
                                // Two candidates are kept: one matching the symbol, by name or
                                // symbol and ignoring case, for the chosen country, and one
                                // matching the symbol in any country as a fallback.
                                subStawkaVAT = NormeTor.StawkiVAT().Where(s => (s.Nazwa.ToLower() == preDokument.Produkty[idx_prod].VatSymbol?.ToLower() || s.Symbol.ToLower() == preDokument.Produkty[idx_prod].VatSymbol?.ToLower()) && s.IdPanstwo == idpanstwa).FirstOrDefault();
                                subStawkaVATMozliweBezPanstwa = NormeTor.StawkiVAT().Where(s => s.Nazwa.ToLower() == preDokument.Produkty[idx_prod].VatSymbol?.ToLower() || s.Symbol.ToLower() == preDokument.Produkty[idx_prod].VatSymbol?.ToLower()).FirstOrDefault();
                            }
                            // A numeric lookup runs only when the symbol produced no
                            // country-matched rate. A symbol match without a country can still be
                            // replaced by a numeric one here; it stays when no rate has that number.
                            if (subStawkaVAT == null)
                            {
                                if (preDokument.Produkty[idx_prod].Vat != null)
                                {
                                    subStawkaVAT = NormeTor.StawkiVAT().Where(s => (s.Stawka == preDokument.Produkty[idx_prod].Vat || s.Symbol == preDokument.Produkty[idx_prod].Vat.ToString()) && s.IdPanstwo == idpanstwa).FirstOrDefault();
                                    subStawkaVATMozliweBezPanstwa = NormeTor.StawkiVAT().Where(s => s.Stawka == preDokument.Produkty[idx_prod].Vat || s.Symbol == preDokument.Produkty[idx_prod].Vat.ToString()).FirstOrDefault() ?? subStawkaVATMozliweBezPanstwa;
                                }
                            }

                            // Only a rate matched for the chosen country is applied silently;
                            // every other outcome is logged first.
                            if (subStawkaVAT != null)
                            {
                                subPozycjaDokumentu.VatId = subStawkaVAT.ID;
                            }
                            else
                            {
                                // The country name defaults to "Polska" when idpanstwa is null or
                                // no country has that id.
                                var panstwaNazw = "Polska";
                                if (idpanstwa != null)
                                {
                                    var panstwo = NormeTor.Panstwa().Where(x => x.ID == idpanstwa).FirstOrDefault();
                                    if (panstwo != null)
                                    {
                                        panstwaNazw = panstwo.Nazwa;
                                    }
                                }
                                // The logged rate is the symbol when given, otherwise the numeric
                                // rate after scaling, otherwise null.
                                var stawkaVATnazw = string.IsNullOrWhiteSpace(preDokument.Produkty[idx_prod].VatSymbol) ? (preDokument.Produkty[idx_prod].Vat != null ? preDokument.Produkty[idx_prod].Vat.ToString() : null) : preDokument.Produkty[idx_prod].VatSymbol;
                                Worker?.ReportProgress(-1, new WiadomoscLoga("Nie znaleziono w Subiekcie stawki VAT: " + stawkaVATnazw + ", dla państwa " + panstwaNazw, ERodzajInfo.Informacja));

                                // When no rate matched in any country either, VatId is left
                                // unchanged and only the log message records the miss.
                                if (subStawkaVATMozliweBezPanstwa != null)
                                {
                                    subPozycjaDokumentu.VatId = subStawkaVATMozliweBezPanstwa.ID;
                                }
                            }
                        }

                        try
                        {
                            if (!string.IsNullOrWhiteSpace(preDokument.Produkty[idx_prod].JM))
                            {
                                // "pce" is treated as "szt." and written back into the imported
                                // product, so the log and later code see "szt.".
                                if (preDokument.Produkty[idx_prod].JM.ToLower() == "pce")
                                {
                                    preDokument.Produkty[idx_prod].JM = "szt.";
                                }

                                if (subPozycjaDokumentu.Jm != preDokument.Produkty[idx_prod].JM)
                                {
                                    // The unit is changed only when the goods record with this id
                                    // has it; for one-off services the id passed is -2.
                                    if (NormeTor.Towary.CzyTowarMaJm(ListaIdTowarow[idx_prod], preDokument.Produkty[idx_prod].JM) < 1)
                                    {
                                        throw new Exception("Nie znaleziono jednostki miary o symbolu: " + preDokument.Produkty[idx_prod].JM + " dla towaru [" + subPozycjaDokumentu.TowarSymbol + "] " + subPozycjaDokumentu.TowarNazwa);
                                    }
                                    subPozycjaDokumentu.Jm = preDokument.Produkty[idx_prod].JM;
                                }
                            }
                        }
                        catch (Exception wyjatek)
                        {
                            // Unit errors are logged as warnings and not rethrown, so the position
                            // is kept with the unit it already had.
                            Worker?.ReportProgress(-1, new WiadomoscLoga("Błąd podczas ustawiania jm " + preDokument.Produkty[idx_prod].JM + ": " + wyjatek.Message, ERodzajInfo.Ostrzezenie));
                        }

                        if (preDokument.Produkty[idx_prod].CenaNettoPrzedRabatem > CenyMinusJednaDecymla)
                        {
                            subPozycjaDokumentu.CenaNettoPrzedRabatem = preDokument.Produkty[idx_prod].CenaNettoPrzedRabatem;
                        }
                        if (preDokument.Produkty[idx_prod].CenaBruttoPrzedRabatem > CenyMinusJednaDecymla)
                        {
                            subPozycjaDokumentu.CenaBruttoPrzedRabatem = preDokument.Produkty[idx_prod].CenaBruttoPrzedRabatem;
                        }


                        // A zero or negative discount is never written, so the position keeps its
                        // current discount.
                        if (preDokument.Produkty[idx_prod].RabatProcent > 0)
                        {
                            subPozycjaDokumentu.RabatProcent = preDokument.Produkty[idx_prod].RabatProcent;
                        }

                        // The check reads the position, not the import. Example: import gives net
                        // after discount 80 and the position's net before discount is 0, so
                        // before-discount is set to 80 with 0% discount; if 100 had been set
                        // earlier, 100 stays and 80 becomes the after-discount price.
                        if (preDokument.Produkty[idx_prod].CenaNettoPoRabacie > CenyMinusJednaDecymla)
                        {
                            if (subPozycjaDokumentu.CenaNettoPrzedRabatem == 0)
                            {
                                subPozycjaDokumentu.RabatProcent = 0;
                                subPozycjaDokumentu.CenaNettoPrzedRabatem = preDokument.Produkty[idx_prod].CenaNettoPoRabacie;
                            }
                            subPozycjaDokumentu.CenaNettoPoRabacie = preDokument.Produkty[idx_prod].CenaNettoPoRabacie;
                        }
                        // Same rule for gross prices: a zero gross before-discount price is filled
                        // from the after-discount price, with the discount reset to 0.
                        if (preDokument.Produkty[idx_prod].CenaBruttoPoRabacie > CenyMinusJednaDecymla)
                        {
                            if (subPozycjaDokumentu.CenaBruttoPrzedRabatem == 0)
                            {
                                subPozycjaDokumentu.CenaBruttoPrzedRabatem = preDokument.Produkty[idx_prod].CenaBruttoPoRabacie;
                                subPozycjaDokumentu.RabatProcent = 0;
                            }
                            subPozycjaDokumentu.CenaBruttoPoRabacie = preDokument.Produkty[idx_prod].CenaBruttoPoRabacie;
                        }

                        // Written unconditionally, so a null or empty import description replaces
                        // the position's description.
                        subPozycjaDokumentu.Opis = preDokument.Produkty[idx_prod].OpisPozycji;

                        // The delivery code is applied only to PZ, RA and PZKZ documents.
                        if (preDokument.TypDokumentu == ETypDokumentu_HandloMag.PZ || preDokument.TypDokumentu == ETypDokumentu_HandloMag.RA || preDokument.TypDokumentu == ETypDokumentu_HandloMag.PZKZ)
                        {
                            subPozycjaDokumentu.KodDostawy = preDokument.Produkty[idx_prod].KodDostawy;
                        }

                        // Whole-position values follow the same rule as prices: before-discount
                        // first, then after-discount, with a zero before-discount value filled
                        // from the after-discount one.
                        if (preDokument.Produkty[idx_prod].WartoscCalejPozycjiNetto > CenyMinusJednaDecymla)
                        {
                            subPozycjaDokumentu.WartoscNettoPrzedRabatem = preDokument.Produkty[idx_prod].WartoscCalejPozycjiNetto;
                        }

                        if (preDokument.Produkty[idx_prod].WartoscCalejPozycjiNettoZRabatem > CenyMinusJednaDecymla)
                        {
                            if (subPozycjaDokumentu.WartoscNettoPrzedRabatem == 0)
                            {
                                subPozycjaDokumentu.WartoscNettoPrzedRabatem = preDokument.Produkty[idx_prod].WartoscCalejPozycjiNettoZRabatem;
                            }

                            subPozycjaDokumentu.WartoscNettoPoRabacie = preDokument.Produkty[idx_prod].WartoscCalejPozycjiNettoZRabatem;
                        }

                        if (preDokument.Produkty[idx_prod].WartoscCalejPozycjiBrutto > CenyMinusJednaDecymla)
                        {
                            subPozycjaDokumentu.WartoscBruttoPrzedRabatem = preDokument.Produkty[idx_prod].WartoscCalejPozycjiBrutto;
                        }

                        if (preDokument.Produkty[idx_prod].WartoscCalejPozycjiBruttoZRabatem > CenyMinusJednaDecymla)
                        {
                            if (subPozycjaDokumentu.WartoscBruttoPrzedRabatem == 0)
                            {
                                subPozycjaDokumentu.WartoscBruttoPrzedRabatem = preDokument.Produkty[idx_prod].WartoscCalejPozycjiBruttoZRabatem;
                            }

                            subPozycjaDokumentu.WartoscBruttoPoRabacie = preDokument.Produkty[idx_prod].WartoscCalejPozycjiBruttoZRabatem;
                        }

                        // For a single-product document without a priced transport service, the
                        // document totals override the position's after-discount values. The
                        // totals after discount are assigned last, so with WartoscNetto 100 and
                        // WartoscPoRabacieNetto 90 the position ends at 90.
                        if (preDokument.Produkty.Count == 1)
                        {
                            if (Funkcje.CzyPusty(preDokument.UslugaTransportu) || (preDokument.UslugaTransportuCenaNetto == 0 && preDokument.UslugaTransportuCenaBrutto == 0))
                            {
                                if (preDokument.WartoscNetto > 0)
                                {
                                    subPozycjaDokumentu.WartoscNettoPoRabacie = preDokument.WartoscNetto;
                                }
                                if (preDokument.WartoscBrutto > 0)
                                {
                                    subPozycjaDokumentu.WartoscBruttoPoRabacie = preDokument.WartoscBrutto;
                                }
                                if (preDokument.WartoscPoRabacieNetto > 0)
                                {
                                    subPozycjaDokumentu.WartoscNettoPoRabacie = preDokument.WartoscPoRabacieNetto;
                                }

                                if (preDokument.WartoscPoRabacieBrutto > 0)
                                {
                                    subPozycjaDokumentu.WartoscBruttoPoRabacie = preDokument.WartoscPoRabacieBrutto;
                                }
                            }
                        }

                        // Runs when adding one product produced more than one entry. The entry at
                        // index count-before-plus-one gets the same quantity and half of each
                        // positive after-discount price and value of this position.
                        if (nowePozycjeDokumentu.Liczba > liczpoprzpoz + 1)
                        {
                            subNastepnaPozycjaDokumentu = nowePozycjeDokumentu[liczpoprzpoz + 1];
                            subNastepnaPozycjaDokumentu.IloscJm = preDokument.Produkty[idx_prod].Ilosc < 0 ? 0 : preDokument.Produkty[idx_prod].Ilosc;

                            if (subPozycjaDokumentu.CenaNettoPoRabacie > 0)
                            {
                                // The other entry's halves are computed from the undivided figures
                                // before this position is halved below, so 200 ends up as 100 on
                                // each; reversing the two blocks would give the other entry 50.
                                subNastepnaPozycjaDokumentu.CenaNettoPoRabacie = decimal.Divide(subPozycjaDokumentu.CenaNettoPoRabacie, 2);
                            }
                            if (subPozycjaDokumentu.CenaBruttoPoRabacie > 0)
                            {
                                subNastepnaPozycjaDokumentu.CenaBruttoPoRabacie = decimal.Divide(subPozycjaDokumentu.CenaBruttoPoRabacie, 2);
                            }
                            if (subPozycjaDokumentu.WartoscNettoPoRabacie > 0)
                            {
                                subNastepnaPozycjaDokumentu.WartoscNettoPoRabacie = decimal.Divide(subPozycjaDokumentu.WartoscNettoPoRabacie, 2);
                            }
                            if (subPozycjaDokumentu.WartoscBruttoPoRabacie > 0)
                            {
                                subNastepnaPozycjaDokumentu.WartoscBruttoPoRabacie = decimal.Divide(subPozycjaDokumentu.WartoscBruttoPoRabacie, 2);
                            }

                            if (subPozycjaDokumentu.CenaNettoPoRabacie > 0)
                            {
                                subPozycjaDokumentu.CenaNettoPoRabacie = decimal.Divide(subPozycjaDokumentu.CenaNettoPoRabacie, 2);
                            }
                            if (subPozycjaDokumentu.CenaBruttoPoRabacie > 0)
                            {
                                subPozycjaDokumentu.CenaBruttoPoRabacie = decimal.Divide(subPozycjaDokumentu.CenaBruttoPoRabacie, 2);
                            }
                            if (subPozycjaDokumentu.WartoscNettoPoRabacie > 0)
                            {
                                subPozycjaDokumentu.WartoscNettoPoRabacie = decimal.Divide(subPozycjaDokumentu.WartoscNettoPoRabacie, 2);
                            }
                            if (subPozycjaDokumentu.WartoscBruttoPoRabacie > 0)
                            {
                                subPozycjaDokumentu.WartoscBruttoPoRabacie = decimal.Divide(subPozycjaDokumentu.WartoscBruttoPoRabacie, 2);
                            }
                        }
                    }
                    catch (Exception wyjatek)
                    {
                        // Each failure is rewrapped with the product's symbol and name, keeping
                        // only the inner message, so the import stops at the first failing
                        // position.
                        throw new Exception("Błąd dodawania pozycji [" + preDokument.Produkty[idx_prod].Towar?.Symbol + " " + preDokument.Produkty[idx_prod].Towar?.Nazwa + "] na dokument: " + wyjatek.Message);
                    }
                }
                if (Worker != null)
                {
                    // Reported even for null products, so the progress reaches the full count at
                    // the last index.
                    Worker.ReportProgress(Funkcje.LiczProcent(idx_prod + 1, preDokument.Produkty.Count), new WiadomoscLoga(idx_prod + 1, preDokument.Produkty.Count, "Dodawanie pozycji na dokument"));
                    if (Worker.CancellationPending)
                    {
                        throw new Exception("Zatrzymano przez użytkownika");
                    }
                }
            }

            // Recalculation is done before the document discount, and PrzeliczWedlugRabatu then
            // spreads that discount over the positions; a discount of 0 or less leaves the
            // positions' own discounts untouched.
            dok.AutoPrzeliczanie = true;
            dok.Przelicz();
            if (preDokument.Rabat > 0)
            {
                dok.RabatProcent = preDokument.Rabat;
                nowePozycjeDokumentu.PrzeliczWedlugRabatu();
            }
        }
    }
}
