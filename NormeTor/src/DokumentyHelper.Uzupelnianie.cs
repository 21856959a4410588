/*
 * Fills an already created document object from a PreDokument. It sets the target gross value,
 * adds a transport service line (finding or creating that service), chooses one payment form, sets
 * the status, links or creates a delivery address, and maps a VAT transaction kind. Delivery
 * addresses are matched with two ADODB queries on SubConn: the first gets the contractor's
 * address-history IDs, and the second searches only within those IDs. Most failures are rethrown
 * as a new Exception whose Polish prefix is followed by the inner message. Status failures are
 * only logged through Worker, and value-setting failures are swallowed.
 */
using zenrilor;
using zenrilor.PreEncjeERP;
using InsERT;
using System;
using System.Collections.Generic;
using System.Linq;
namespace NormeTor
{
    public partial class DokumentyHelper
    {
        /// <summary>
        /// Picks which gross value to apply. A positive after-discount value wins, and the plain
        /// gross value is used only when the after-discount value is zero or below. For example,
        /// 120 and 0 applies 120, 120 and 100 applies 100, and both at zero or below applies
        /// nothing. A null preDokument or any exception leaves the document's own value as it is.
        /// </summary>
        private void UstawWartoscDokumentu(SuDokument dok, PreDokument preDokument)
        {
            if (preDokument != null)
            {
                try
                {
                    if (preDokument.WartoscBrutto > 0 && preDokument.WartoscPoRabacieBrutto <= 0)
                        dok.NadajRabatDoWartosci(preDokument.WartoscBrutto);
                    else if (preDokument.WartoscPoRabacieBrutto > 0)
                        dok.NadajRabatDoWartosci(preDokument.WartoscPoRabacieBrutto);
                }
                catch (Exception) { }//Jak się nie uda, to trudno...
            }
        }

        /// <summary>
        /// Adds one transport service position to the document. If a price is given but no service
        /// name, the name defaults to "Transport" on preDokument itself, so the caller sees the
        /// changed name. When Transport_UmiescGdyZerowy is true, the line is added only if the net
        /// or gross price is above zero. When it is false, the line is added whenever a name
        /// exists, even with no price.
        /// </summary>
        private void DodajUslugeTransportu(SuDokument dok, PreDokument preDokument)
        {
            if (Funkcje.CzyPusty(preDokument.UslugaTransportu) &&
                (preDokument.UslugaTransportuCenaNetto > 0 ||
                preDokument.UslugaTransportuCenaBrutto > 0))
            {
                preDokument.UslugaTransportu = "Transport";
            }

            if (!Funkcje.CzyPusty(preDokument.UslugaTransportu))
            {
                //Jest do dodania transport!

                //Jeżeli nie mamy ustawienia, żeby umieszczać transport tylko gdy nie jest zerowy...
                if (!NormeTor.Ustawienia.Transport_UmiescGdyZerowy ||
                    (preDokument.UslugaTransportuCenaNetto > 0 || preDokument.UslugaTransportuCenaBrutto > 0)) //...lub jest niezerowy!
                {
                    try
                    {
                        // Automatic recalculation stays off while the VAT rate and values are set
                        // by hand on the new position. It is switched back on, followed by
                        // Przelicz, at the end of the successful path.
                        dok.AutoPrzeliczanie = false;
                        // The lookup tries description, then name, then symbol, and the first
                        // non-null result is used.
                        Towar towarTransport = NormeTor.Towary.Znajdz(preDokument.UslugaTransportu, ERozpoznajTowarWg.Opis, true);
                        if (towarTransport == null)
                            towarTransport = NormeTor.Towary.Znajdz(preDokument.UslugaTransportu, ERozpoznajTowarWg.NazwaTowaru, true);//Próbujemy po nazwie...
                        if (towarTransport == null)
                            towarTransport = NormeTor.Towary.Znajdz(preDokument.UslugaTransportu, ERozpoznajTowarWg.Symbol, true);//...i jeszcze po symbolu

                        // -1 means "no ID yet". Only a positive ID is treated as usable further
                        // down.
                        int towarTransportID = -1;

                        //Jeżeli nie znaleziono usługi transportu w bazie danych...
                        if (towarTransport == null)
                        {
                            //...to wypełniamy nową

                            PreTowar nowyTowarTransport = new PreTowar(ERodzajTowaru.Usluga);
                            // The new service gets the same text as symbol, name and description,
                            // so a later lookup by any of the three can find it.
                            nowyTowarTransport.Symbol = preDokument.UslugaTransportu;
                            nowyTowarTransport.Nazwa = preDokument.UslugaTransportu;
                            nowyTowarTransport.Opis = preDokument.UslugaTransportu;

                            // A price is copied only when it is positive. A null or zero price
                            // leaves the PreTowar default.
                            if (preDokument.UslugaTransportuCenaNetto > 0)
                                nowyTowarTransport.CenaNetto = preDokument.UslugaTransportuCenaNetto;

                            if (preDokument.UslugaTransportuCenaBrutto > 0)
                                nowyTowarTransport.CenaBrutto = preDokument.UslugaTransportuCenaBrutto;

                            // Dodaj returns the new record's ID. Only a positive result is logged
                            // as an addition to the records.
                            towarTransportID = NormeTor.Towary.Dodaj(nowyTowarTransport);
                            if (towarTransportID > 0)//Rejestrujemy, że usługa transportu została dodana do cennika
                                Worker?.ReportProgress(-1, new WiadomoscLoga("Dodano do kartoteki usługę transportu: " + preDokument.UslugaTransportu, ERodzajInfo.Informacja));
                        }
                        else
                        {
                            //Znaleziono w bazie, usługa już istnieje - ustawiamy ID i zamykamy obiekt
                            towarTransportID = towarTransport.Identyfikator;
                            // Only the ID is needed to add the position, so the found record is
                            // closed straight away.
                            towarTransport.Zamknij();
                        }

                        if (towarTransportID > 0)
                        {
                            //Dodajemy usługę transportu do Pozycji
                            SuPozycje pozycjeDok = dok.Pozycje;
                            SuPozycja towTransport = pozycjeDok.Dodaj(towarTransportID);

                            //Jeżeli mamy dostępną stawkę VAT...
                            if (!string.IsNullOrWhiteSpace(preDokument.UslugaTransportuStawkaVat))
                            {
                                // First tries a case-insensitive match of the text against each
                                // rate's name or symbol.
                                StawkaVAT stawka = NormeTor.StawkiVAT().Where(s => s.Nazwa.ToLower() == preDokument.UslugaTransportuStawkaVat.ToLower() ||
                                                                                     s.Symbol.ToLower() == preDokument.UslugaTransportuStawkaVat.ToLower()).FirstOrDefault();

                                if (stawka == null)//Jeżeli nie znaleziono po nazwie...
                                {
                                    // Next treats the text as a number. The parse uses the current
                                    // culture, so swapping the dot for a comma lets "0.23" parse
                                    // where the comma is the decimal separator.
                                    if (decimal.TryParse(preDokument.UslugaTransportuStawkaVat.Replace(".", ","), out decimal outputStawkiVat))//Spróbój sparsować wartość
                                    {
                                        // A fraction is scaled to a percent. For example, 0.08
                                        // becomes 8, while 8 stays 8, and 1 is not scaled because
                                        // the upper bound is excluded.
                                        if (outputStawkiVat > 0 && outputStawkiVat < 1)
                                            outputStawkiVat *= 100;
                                        stawka = NormeTor.StawkiVAT().Where(x => x.Stawka == outputStawkiVat).FirstOrDefault();
                                    }
                                }

                                // With no rate found by name, symbol or value, the error is logged
                                // and an exception is thrown. The catch below wraps it with the
                                // transport prefix.
                                if (stawka == null)
                                {
                                    Worker?.ReportProgress(-1, new WiadomoscLoga("Nie znaleziono stawki VAT zdefiniowanej dla usługi transportu o symbolu/nazwie/wartości: \"" + preDokument.UslugaTransportuStawkaVat + "\"",ERodzajInfo.Blad));
                                    throw new Exception("Nie znaleziono stawki VAT dla usługi transportu");
                                }

                                towTransport.VatId = stawka.ID;//Udało się znaleźć!
                            }

                            // Gross is cleared before net is set, so a stale gross value cannot
                            // survive. The given gross is then applied only if it is not below the
                            // net now on the position. For example, net 100 with gross 123 sets
                            // both, while net 100 with gross 90 leaves gross at 0 and only net
                            // applies.
                            towTransport.WartoscBruttoPoRabacie = 0;

                            if (preDokument.UslugaTransportuCenaNetto.HasValue)
                            {
                                towTransport.WartoscNettoPoRabacie = preDokument.UslugaTransportuCenaNetto;
                            }

                            if (preDokument.UslugaTransportuCenaBrutto.HasValue && preDokument.UslugaTransportuCenaBrutto >= towTransport.WartoscNettoPoRabacie)
                            {
                                towTransport.WartoscBruttoPoRabacie = preDokument.UslugaTransportuCenaBrutto;
                            }
                        }
                        else throw new Exception("Nie udało się znaleźć, ani automatycznie dodać usługi transportu o nazwie - " + preDokument.UslugaTransportu ?? "");

                        // Recalculation is switched back on, and Przelicz recomputes the document
                        // totals with the transport line included.
                        dok.AutoPrzeliczanie = true;
                        dok.Przelicz();
                    }
                    catch (Exception ex)
                    {
                        // Only the inner message text is carried into the new exception.
                        throw new Exception("Błąd podczas dodawania usługi transportu: " + ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Applies one payment form to the whole amount due. The form is matched case-insensitively
        /// by name against the defined forms, and an empty RodzajPlatnosci leaves payment
        /// untouched. A name that is not found throws.
        /// </summary>
        private void DodajFormePlatnosci(SuDokument dok, PreDokument preDokument)
        {
            if (preDokument.RodzajPlatnosci.IsNotEmpty())
            {
                FormaPlatnosci subFormaPlatnosci = NormeTor.FormyPlatnosci().Where(f => f.Nazwa.ToLower() == preDokument.RodzajPlatnosci.ToLower()).FirstOrDefault();//Umowa jest taka, że nazwy wysyłamy dokładnie takie same jak w Subiekcie

                if (subFormaPlatnosci != null)
                {
                    // All five amounts are cleared first, so the full KwotaDoZaplaty ends up under
                    // exactly one form. If Typ is none of 0, 1, 2, 3, 98 or 99, every amount stays
                    // at zero.
                    dok.PlatnoscGotowkaKwota = 0;//Czyścimy wszystkie
                    dok.PlatnoscKartaKwota = 0;
                    dok.PlatnoscKredytKwota = 0;
                    dok.PlatnoscPrzelewKwota = 0;
                    dok.PlatnoscRatyKwota = 0;

                    if (subFormaPlatnosci.Typ == 0)//Termin
                    {
                        // The credit form ID is assigned only when positive. Transfer and cash set
                        // just the amount, with no ID.
                        if (subFormaPlatnosci.ID > 0)
                            dok.PlatnoscKredytId = subFormaPlatnosci.ID;
                        dok.PlatnoscKredytKwota = dok.KwotaDoZaplaty;
                        // The due date is set only when the input supplies one. Otherwise the
                        // document keeps its own term.
                        if (preDokument.TerminPlatnosci != null)
                        {
                            dok.PlatnoscKredytTermin = preDokument.TerminPlatnosci;
                        }
                    }
                    else if (subFormaPlatnosci.Typ == 1 || subFormaPlatnosci.Typ == 2) //Karta
                    {
                        dok.PlatnoscKartaId = subFormaPlatnosci.ID;
                        dok.PlatnoscKartaKwota = dok.KwotaDoZaplaty;
                    }
                    else if (subFormaPlatnosci.Typ == 3) //Raty
                    {
                        dok.PlatnoscRatyId = subFormaPlatnosci.ID;
                        dok.PlatnoscRatyKwota = dok.KwotaDoZaplaty;
                    }
                    else if (subFormaPlatnosci.Typ == 98) //Przelew
                    {
                        dok.PlatnoscPrzelewKwota = dok.KwotaDoZaplaty;
                    }
                    else if (subFormaPlatnosci.Typ == 99) //Gotówka
                    {
                        dok.PlatnoscGotowkaKwota = dok.KwotaDoZaplaty;
                    }
                }
                else throw new Exception("Brak formy płatności o nazwie " + preDokument.RodzajPlatnosci + ". Należy ją dodać do Subiekta.");
            }
        }

        /// <summary>
        /// Runs only when a status text is present. For a ZK document the text itself is ignored,
        /// and the RezerwujStanyZK setting decides between reserved and not reserved.
        /// </summary>
        private void UstawStatus(SuDokument dok, PreDokument preDokument)
        {
            if (preDokument.StatusDokumentuWERP.IsNotEmpty())
            {
                try
                {
                    if (preDokument.TypDokumentu == ETypDokumentu_HandloMag.ZK)
                    {
                        if (NormeTor.Ustawienia.RezerwujStanyZK)
                            dok.StatusDokumentu = SubiektDokumentStatusEnum.gtaSubiektDokumentStatusZarezerwowany;
                        else
                            dok.StatusDokumentu = SubiektDokumentStatusEnum.gtaSubiektDokumentStatusBezRezerwacji;
                    }
                    else
                    {
                        // Other document types compare the text exactly and case-sensitively. Any
                        // value other than "Wywolaj" or "Wycofaj" leaves the status unchanged.
                        if (preDokument.StatusDokumentuWERP == "Wywolaj")
                        {
                            dok.StatusDokumentu = SubiektDokumentStatusEnum.gtaSubiektDokumentStatusWywolany;
                        }
                        else if (preDokument.StatusDokumentuWERP == "Wycofaj")
                        {
                            dok.StatusDokumentu = SubiektDokumentStatusEnum.gtaSubiektDokumentStatusWycofany;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure here is only logged as a warning, so the rest of the document
                    // processing goes on.
                    Worker?.ReportProgress(-1, new WiadomoscLoga("Błąd podczas ustawiania statusu " + preDokument.StatusDokumentuWERP + ": " + ex.Message,ERodzajInfo.Ostrzezenie));
                }
            }
        }

        /// <summary>
        /// Links the document to a delivery address of contractor idKh, reusing a matching address
        /// or adding a new one. A match needs the same name, street, postal code, city and country
        /// ID. Whatever is found, its address-history ID is what goes into AdresDostawyId.
        /// </summary>
        private void DodajAdresDostawy(SuDokument dok, int idKh, PreAdres addressData)
        {
            Kontrahent kh = null;

            try
            {
                // If Wczytaj throws, kh stays null, and the close in finally fails inside its own
                // try and is ignored.
                kh = NormeTor.Klienci.KhManager.Wczytaj(idKh);


                // The country defaults to the Polish country ID and changes only when a different
                // country is found below.
                int idPanstwa = NormeTor.PobierzPanstwoPL().ID;

                if (!Funkcje.CzyPusty(addressData.Panstwo))
                {
                    string teksPanstwo = addressData.Panstwo;
                    // The text is passed through PrzelumaczKraj and lowercased before comparing.
                    // Any of the four Polish spellings listed keeps the default.
                    teksPanstwo = Funkcje.PrzelumaczKraj(teksPanstwo).ToLower();
                    if (teksPanstwo != "polska" && teksPanstwo != "pl" && teksPanstwo != "poland" && teksPanstwo != "pl-pl")
                    {
                        // Other countries are matched by lowercased name or EU code. If nothing
                        // matches, a warning is logged and the default country is kept.
                        Panstwo panstwo = NormeTor.Panstwa().Where(p => p.Nazwa.ToLower() == teksPanstwo || p.KodUE.ToLower() == teksPanstwo).FirstOrDefault();
                        if (panstwo != null)
                        {
                            idPanstwa = panstwo.ID;
                        }
                        else
                        {
                            Worker?.ReportProgress(-1, new WiadomoscLoga("Nie znaleziono Państwa o nazwie lub kodzie: " + addressData.Panstwo, ERodzajInfo.Ostrzezenie));
                        }
                    }
                }

                List<int> lista = PobierzAdresyDostawKontrahenta(idKh);
                int idAdresuDostawyZnaleziony = ZnajdzAdresDostawy(addressData, idPanstwa, lista);
                if (idAdresuDostawyZnaleziony > 0)//Brawo - nie trzeba dodawać!
                {
                    dok.AdresDostawyId = idAdresuDostawyZnaleziony;
                }
                else//Trzeba dodać i ponownie szukać!
                {
                    try
                    {
                        // The new address is added with UstawJakoDomyslny false, so the
                        // contractor's default delivery address does not change.
                        KhAdresDostawy adresyDostawy = kh.AdresyDostaw.Dodaj(kh.Identyfikator);
                        adresyDostawy.Nazwa = addressData.Nazwa;
                        adresyDostawy.Ulica = addressData.Ulica;
                        adresyDostawy.KodPocztowy = addressData.Kod;
                        adresyDostawy.Miejscowosc = addressData.Miasto;
                        adresyDostawy.Panstwo = idPanstwa;
                        adresyDostawy.Telefon = addressData.Telefon;
                        adresyDostawy.UstawJakoDomyslny = false;

                        kh.AdresyDostaw.Zapisz();
                        // The contractor is closed right after saving. The finally block tries
                        // again inside its own try, so an error from that second close is ignored.
                        kh.Zamknij();//Ale potem trzeba go wyczyścić - !!

                        // The new address's history ID is read back from the database, so the same
                        // two queries are repeated after saving.
                        lista = PobierzAdresyDostawKontrahenta(idKh);
                        idAdresuDostawyZnaleziony = ZnajdzAdresDostawy(addressData, idPanstwa, lista);
                        if (idAdresuDostawyZnaleziony > 0)
                        {
                            dok.AdresDostawyId = idAdresuDostawyZnaleziony;
                        }
                        else
                        {
                            // Throws if the address still cannot be found after a save that raised
                            // no error.
                            throw new Exception("Nie znaleziono adresu dostawy mimo, że Subiekt nie zwrócił błędu podczas jego dodawania");
                        }


                    }
                    catch (Exception ex) { throw new Exception("Błąd dodawania adresu dostawy: " + ex.Message); }
                }
            }
            finally
            {
                //Patrz uwaga powyżej
                try { kh.Zamknij(); } catch (Exception) { }
            }
        }

        /// <summary>
        /// Returns the address-history ID of every delivery address the contractor has, or an empty
        /// list if there are none. It uses a client-side, forward-only, read-only cursor on
        /// SubConn. idKh is an int, so only its number text goes into the SQL.
        /// </summary>
        private List<int> PobierzAdresyDostawKontrahenta(int idKh)
        {
            List<int> lista = new List<int>();
            try
            {
                ADODB.Recordset retrieveRS = new ADODB.Recordset();//connection recordset
                string sSQL = "SELECT adk_IdAdresuHist  " +
                                "FROM kh_AdresyDostawy WHERE adk_IdKhnt = " + idKh.ToString();

                // Use client cursor
                retrieveRS.CursorLocation = ADODB.CursorLocationEnum.adUseClient;

                retrieveRS.Open(sSQL, SubConn, ADODB.CursorTypeEnum.adOpenForwardOnly, ADODB.LockTypeEnum.adLockReadOnly, (int)ADODB.CommandTypeEnum.adCmdUnspecified);

                while (!retrieveRS.EOF)
                {
                    // The value is cast straight to int. A value that is not an int throws and
                    // gets the wrapping message below.
                    int idAdresuHist = (int)retrieveRS.Fields["adk_IdAdresuHist"].Value;
                    lista.Add(idAdresuHist);
                    retrieveRS.MoveNext();
                }

                // Close recordset
                retrieveRS.Close();
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd podczas pobierania adresów dostawy kontrahenta: " + ex.Message);
            }
            return lista;
        }
        /// <summary>
        /// Returns the first address-history ID among lista that matches the address text and
        /// country, or -1. An empty lista returns -1 without running any query.
        /// </summary>
        private int ZnajdzAdresDostawy(PreAdres preAdres, int idPanstwo, List<int> lista)
        {
            int idZnaleziony = -1;

            if (lista.Count > 0)
            {
                // The IDs become an IN list, so for example [12, 40] gives "(12,40)".
                string sResult = "(" + string.Join(",", lista) + ")".Replace(",)", ")");

                try
                {
                    ADODB.Recordset retrieveRS = new ADODB.Recordset();//connection recordset
                    // The four text fields go in as positional ? parameters. The country ID and
                    // the ID list are numbers and are written into the SQL directly.
                    string sSQL = "SELECT adrh_Id " +
                                    "FROM adr_Historia " +
                                    " WHERE " +
                                    "(adrh_Nazwa = ? " +
                                    " AND adrh_Ulica = ? AND adrh_Kod = ? " +
                                    "AND adrh_Miejscowosc = ?" +
                                    " AND adrh_IdPanstwo = " + idPanstwo.ToString() +
                                    ") AND adrh_Id IN " + sResult;

                    ADODB.Command polecenie = new ADODB.Command();
                    polecenie.ActiveConnection = SubConn;
                    polecenie.CommandType = ADODB.CommandTypeEnum.adCmdText;
                    polecenie.CommandText = sSQL;
                    // The parameters are positional, so they must be appended in the same order as
                    // the ? marks: name, street, postal code, city.
                    DodajParametrTekstowy(polecenie, preAdres.Nazwa);
                    DodajParametrTekstowy(polecenie, preAdres.Ulica);
                    DodajParametrTekstowy(polecenie, preAdres.Kod);
                    DodajParametrTekstowy(polecenie, preAdres.Miasto);

                    // Use client cursor
                    retrieveRS.CursorLocation = ADODB.CursorLocationEnum.adUseClient;

                    retrieveRS.Open(polecenie, Type.Missing, ADODB.CursorTypeEnum.adOpenForwardOnly, ADODB.LockTypeEnum.adLockReadOnly, (int)ADODB.CommandTypeEnum.adCmdUnspecified);

                    // The loop stops after the first row. There is no ORDER BY, so when several
                    // rows match, which one is returned is not fixed.
                    while (!retrieveRS.EOF)
                    {
                        idZnaleziony = (int)retrieveRS.Fields["adrh_Id"].Value;
                        break;
                    }

                    // Close recordset
                    retrieveRS.Close();
                }
                catch (Exception ex)
                {
                    throw new Exception("Błąd podczas wyszukiwania adresu dostawy: " + ex.Message);
                }
            }
            return idZnaleziony;
        }

        /// <summary>
        /// Appends one unnamed input parameter of type adVarWChar. A null value is sent as an empty
        /// string. The size is the text length but never below 1, so "" gets size 1 and "Kraków"
        /// gets size 6.
        /// </summary>
        private static void DodajParametrTekstowy(ADODB.Command polecenie, string wartosc)
        {
            string tekst = wartosc ?? "";
            polecenie.Parameters.Append(polecenie.CreateParameter("", ADODB.DataTypeEnum.adVarWChar, ADODB.ParameterDirectionEnum.adParamInput, Math.Max(1, tekst.Length), tekst));
        }

        /// <summary>
        /// Maps each ERodzajTransakcjiVAT value to the document's VAT transaction kind. Some
        /// targets are named enum members and some are plain integers. Several inputs share a
        /// target: RK and Zakup, MPP and Odwrotne, ZagranicaInne and WSO, and POP and TPrK. Any
        /// value not listed throws, so a new enum member needs its own branch here.
        /// </summary>
        private void UstawRodzajTransakcjiVAT(SuDokument dok, ERodzajTransakcjiVAT rodzajTransVat)
        {

            if (rodzajTransVat == ERodzajTransakcjiVAT.RK)
            {
                dok.TransakcjaRodzajOperacjiVat = DokVatTransakcjaVATEnum.gtaDokVatTransZakupKrajowy;
            }
            else if (rodzajTransVat == ERodzajTransakcjiVAT.ZagranicaInne)
            {
                dok.TransakcjaRodzajOperacjiVat = DokVatTransakcjaVATEnum.gtaDokVatTransImportTowarowSpozaUE;
            }
            else if (rodzajTransVat == ERodzajTransakcjiVAT.WSTO)
            {
                dok.TransakcjaRodzajOperacjiVat = 4;
            }
            else if (rodzajTransVat == ERodzajTransakcjiVAT.MPP)
            {
                dok.TransakcjaRodzajOperacjiVat = DokVatTransakcjaVATEnum.gtaDokVatTransOdwrotneObciazenie;
            }
            else if (rodzajTransVat == ERodzajTransakcjiVAT.TP)
            {
                dok.TransakcjaRodzajOperacjiVat = 21;
            }
            else if (rodzajTransVat == ERodzajTransakcjiVAT.SW)
            {
                dok.TransakcjaRodzajOperacjiVat = 22;
            }
            else if (rodzajTransVat == ERodzajTransakcjiVAT.ORGE)
            {
                dok.TransakcjaRodzajOperacjiVat = 23;
            }
            else if (rodzajTransVat == ERodzajTransakcjiVAT.ORGI)
            {
                dok.TransakcjaRodzajOperacjiVat = DokVatTransakcjaVATEnum.gtaDokVatTransSprzedazPozaTerytoriumKraju;
            }
            else if (rodzajTransVat == ERodzajTransakcjiVAT.WDT)
            {
                dok.TransakcjaRodzajOperacjiVat = DokVatTransakcjaVATEnum.gtaDokVatTransWewnatrzwspolDostawaTowarow;
            }
            else if (rodzajTransVat == ERodzajTransakcjiVAT.WNT)
            {
                dok.TransakcjaRodzajOperacjiVat = DokVatTransakcjaVATEnum.gtaDokVatTransWewnatrzwspolNabycieTowarow;
            }
            else if (rodzajTransVat == ERodzajTransakcjiVAT.POP)
            {
                dok.TransakcjaRodzajOperacjiVat = DokVatTransakcjaVATEnum.gtaDokVatTransTransakcjaTrojstronnaNabycie;
            }
            else if (rodzajTransVat == ERodzajTransakcjiVAT.WSO)
            {
                dok.TransakcjaRodzajOperacjiVat = DokVatTransakcjaVATEnum.gtaDokVatTransImportTowarowSpozaUE;
            }
            else if (rodzajTransVat == ERodzajTransakcjiVAT.WSE)
            {
                dok.TransakcjaRodzajOperacjiVat = DokVatTransakcjaVATEnum.gtaDokVatTransImportUslug;
            }
            else if (rodzajTransVat == ERodzajTransakcjiVAT.ZRK)
            {
                dok.TransakcjaRodzajOperacjiVat = 7;
            }
            else if (rodzajTransVat == ERodzajTransakcjiVAT.Zakup)
            {
                dok.TransakcjaRodzajOperacjiVat = DokVatTransakcjaVATEnum.gtaDokVatTransZakupKrajowy;
            }
            else if (rodzajTransVat == ERodzajTransakcjiVAT.Nabycie)
            {
                dok.TransakcjaRodzajOperacjiVat = 8;
            }
            else if (rodzajTransVat == ERodzajTransakcjiVAT.Odwrotne)
            {
                dok.TransakcjaRodzajOperacjiVat = DokVatTransakcjaVATEnum.gtaDokVatTransOdwrotneObciazenie;
            }
            else if (rodzajTransVat == ERodzajTransakcjiVAT.Procedura_VATMarza)
            {
                dok.TransakcjaRodzajOperacjiVat = 19;
            }
            else if (rodzajTransVat == ERodzajTransakcjiVAT.MarzaBiuroPodrozy)
            {
                dok.TransakcjaRodzajOperacjiVat = 20;
            }
            else if (rodzajTransVat == ERodzajTransakcjiVAT.TPrK)
            {
                dok.TransakcjaRodzajOperacjiVat = DokVatTransakcjaVATEnum.gtaDokVatTransTransakcjaTrojstronnaNabycie;
            }
            else
            {
                throw new Exception("Nieznany rodzaj transakcji VAT");
            }
        }
    }
}
