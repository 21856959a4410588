/*
 * Converts the items of an EDI document into positions on a Subiekt document. The first pass maps
 * each item to a product id, -2 for a one-time service or -1 for a null item, logs progress and
 * can be cancelled. The second pass adds each position and sets its quantity, VAT rate, unit,
 * prices, description and values. Totals are recalculated once at the end.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using zenrilor.PreEncjeERP;
using InsERT;
using erpLinker_EDI_XML;

namespace NormeTor
{
	public partial class DokumentyHelper
	{
		/// <summary>
		/// Two passes: the first resolves every item to a product id or a marker and fails before
		/// the document is touched; the second writes positions with auto-recalculation off. The
		/// idTowarow list holds one entry per item, so idTowarow[i] always matches Items[i].
		/// </summary>
		private void DodajPozycje(SuDokument dok, EDocument eDocument) {
			List<int> idTowarow = new List<int>();
			Towar towar = null;
			SuPozycje pozycje;
			SuPozycja suPozycja;
			SuPozycja suPozycja2;
			for (int i = 0; i < eDocument.Items.Count; i++)
			{
				
				DocumentItem documentItem = eDocument.Items[i];
				if (documentItem != null)
				{
					if (!documentItem.IsOneTimeService)
					{
						// Label used only in log and error text, e.g. SKU "A1" and name "Bolt"
						// give "[A1] Bolt".
						string nazwaPozycji = "[" + eDocument.Items[i].SKU + "] " + eDocument.Items[i].Name;


						towar = this.NormeTor.Towary.Znajdz(documentItem);

						if (towar != null)
						{
							idTowarow.Add(towar.Identyfikator);
							// Only the identifier is kept, so the product object is closed as soon
							// as it is read.
							towar.Zamknij();
						}
						else if (this.NormeTor.Ustawienia.Towary_GdyNieZnaleziono == ETowaryAkcjaGdyNieZnaleziono.DodajJakoUslugeJednorazowa)
						{
							Worker?.ReportProgress(-1, new WiadomoscLoga("Nie znaleziono: " + nazwaPozycji + ": zostanie dodana jako usługa jednorazowa", ERodzajInfo.Ostrzezenie));
							idTowarow.Add(-2);
						}
						else
						{
							// Reached when the product is missing and the setting does not allow a
							// one-time service, so nothing has been written to the document yet.
							throw new SystemException("Błąd wyszukiwania: " + nazwaPozycji + ": Subiekt nie wczytał wymaganej kartoteki mimo, że przed próbą importu została poprawnie dodana lub wyszukana.");
						}
					}
					else
					{
						idTowarow.Add(-2);
					}
				}
				else
				{
					idTowarow.Add(-1);
				}
				if (Worker != null)
				{
					// Progress here uses the 0-based index, while the second pass reports i + 1,
					// so the bar reaches 100% only after the items are added.
					Worker.ReportProgress(Funkcje.LiczProcent(i, eDocument.Items.Count), new WiadomoscLoga(i, eDocument.Items.Count, "Weryfikacja pozycji..."));
					if (Worker.CancellationPending)
					{
						throw new Exception("Zatrzymano przez użytkownika");
					}
				}
			}


			// Fails when there are no items or every item is null, since no position could be
			// added.
			if (idTowarow.Count == 0 || idTowarow.All((int a) => a == -1))
			{
				throw new Exception("Nie znaleziono pasujących pozycji");
			}
			// Recalculation stays off while positions are filled in and is run once at the end of
			// the method.
			dok.AutoPrzeliczanie = false;
			pozycje = dok.Pozycje;
			suPozycja = null;
			suPozycja2 = null;
			for (int i = 0; i < eDocument.Items.Count; i++)
			{
				DocumentItem documentItem = eDocument.Items[i];
				if (documentItem != null)
				{
				try
				{
					// The position count before adding is used further down to find out whether
					// adding this item created more than one position.
					int count = pozycje.Liczba;
					if (idTowarow[i] == -2)
					{
						string nazwaUslugi = PobierzNazweDlaUslugiJednorazowej(eDocument.Items[i]);
						if (eDocument.Items[i] == null || string.IsNullOrEmpty(nazwaUslugi))
						{
							// The item number in the message is 1-based, matching the order of
							// items in the source document.
							throw new Exception("Błąd dodawania jako usługa jednorazowa nieznalezionej pozycji - Brak nazwy lub symbolu. Uzupełnij dane pozycji nr: " + (i + 1));
						}
						suPozycja = pozycje.DodajUslugeJednorazowa();
						suPozycja.UslJednNazwa = nazwaUslugi;
						if (!string.IsNullOrWhiteSpace(eDocument.Items[i].PKWiU))
						{
							suPozycja.UslJednPKWiU = eDocument.Items[i].PKWiU;
						}
					}
					else
					{
						suPozycja = pozycje.Dodaj(idTowarow[i]);
					}
					// A negative quantity is stored as 0.
					suPozycja.IloscJm = documentItem.Quantity >= 0m ? documentItem.Quantity : 0m;
					if (!string.IsNullOrWhiteSpace(documentItem.TaxCode) || documentItem.TaxRate.HasValue)
					{
						StawkaVAT stawkaVAT = null;
						int? idPanstwa = null;
						try
						{
							// Any failure leaves the country unknown (null), so only rates with no
							// country can match.
							idPanstwa = this.NormeTor.Klienci.IdPanstwa(dok.KontrahentId);
						}
						catch
						{
						}
						// Country id 1 is treated like no country, so the lookup matches rates
						// whose IdPanstwo is null.
						if (idPanstwa == 1)
						{
							idPanstwa = null;
						}
						// These tax codes always match rates with no country, whatever the buyer's
						// country.
						if (string.Equals(documentItem.TaxCode, "np", StringComparison.OrdinalIgnoreCase) || string.Equals(documentItem.TaxCode, "npo", StringComparison.OrdinalIgnoreCase) || string.Equals(documentItem.TaxCode, "ex", StringComparison.OrdinalIgnoreCase) || string.Equals(documentItem.TaxCode, "ue", StringComparison.OrdinalIgnoreCase) || string.Equals(documentItem.TaxCode, "oo", StringComparison.OrdinalIgnoreCase))
						{
							idPanstwa = null;
						}
						// A fractional rate is read as a share and scaled to percent, e.g. 0.23
						// becomes 23.00, which compares equal to a stored rate of 23.
						if (documentItem.TaxRate.HasValue && documentItem.TaxRate < 1m)
						{
							documentItem.TaxRate *= 100m;
						}
						if (!string.IsNullOrWhiteSpace(documentItem.TaxCode))
						{
							// First lookup: rate name or symbol equals the tax code, ignoring
							// case, and the country matches. The first hit wins.
							stawkaVAT = this.NormeTor.StawkiVAT().Where((StawkaVAT s) => 
							{
								if (!(s.Nazwa.ToLower() == documentItem.TaxCode?.ToLower() || s.Symbol.ToLower() == documentItem.TaxCode?.ToLower()))
								{
									return false;
								}
								return s.IdPanstwo == idPanstwa;
							}).FirstOrDefault();
						}
						if (stawkaVAT == null && documentItem.TaxRate.HasValue)
						{
							// Second lookup, used only when the code gave nothing: numeric rate or
							// symbol equals TaxRate, with the same country rule.
							stawkaVAT = this.NormeTor.StawkiVAT().Where((StawkaVAT s) => 
							{
								if (s.Stawka != documentItem.TaxRate.Value && s.Symbol != documentItem.TaxRate.Value.ToString())
								{
									return false;
								}
								return s.IdPanstwo == idPanstwa;
							}).FirstOrDefault();
						}
						// Last resort: the code itself is read as a number, e.g. "23%" becomes 23.
						// A dot is turned into a comma before parsing. The country is not checked
						// here.
						if (stawkaVAT == null && documentItem.TaxCode != null && decimal.TryParse(documentItem.TaxCode.Replace("%", "").Replace(".", ","), out var stawkaZKodu))
						{
							stawkaVAT = this.NormeTor.StawkiVAT().Where((StawkaVAT s) => s.Stawka == stawkaZKodu).FirstOrDefault();
						}
						if (stawkaVAT != null)
						{
							suPozycja.VatId = stawkaVAT.ID;
						}
						else
						{
							// Default name shown in the error when no foreign country applies.
							string nazwaPanstwa = "Polska";
							if (idPanstwa.HasValue)
							{
								Panstwo panstwo = this.NormeTor.Panstwa().FirstOrDefault((Panstwo x) => x.ID == idPanstwa);
								if (panstwo != null)
								{
									nazwaPanstwa = panstwo.Nazwa;
								}
							}
							// The message names the tax code if one was given, otherwise the rate,
							// which may already have been scaled by 100.
							object arg = !string.IsNullOrWhiteSpace(documentItem.TaxCode) ? documentItem.TaxCode : (object)documentItem.TaxRate;
							throw new Exception("Nie można było dodać pozycji na dokument, ponieważ nie znaleziono w Subiekcie stawki VAT: " + arg + ", dla państwa " + nazwaPanstwa);
						}
					}
					try
					{
						if (!string.IsNullOrWhiteSpace(documentItem.UnitOfMeasure))
						{
							// The unit is cut to 10 characters, and "pce" is mapped to "szt."
							// before it is compared with the position's unit.
							if (documentItem.UnitOfMeasure.Length > 10)
							{
								documentItem.UnitOfMeasure = documentItem.UnitOfMeasure.Substring(0, 10);
							}
							if (documentItem.UnitOfMeasure.ToLower() == "pce")
							{
								documentItem.UnitOfMeasure = "szt.";
							}
							if (suPozycja.Jm != documentItem.UnitOfMeasure)
							{
								// Checked against idTowarow[i], which for a one-time service is -2, not
								// a product id.
								if (this.NormeTor.Towary.CzyTowarMaJm(idTowarow[i], documentItem.UnitOfMeasure) < 1)
								{
									// This throw and any other unit error are caught below and
									// only logged, so the position keeps its default unit.
									throw new Exception("Nie znaleziono jednostki miary o symbolu: " + documentItem.UnitOfMeasure + " dla towaru [" + suPozycja.TowarSymbol + "] " + suPozycja.TowarNazwa);
								}
								suPozycja.Jm = documentItem.UnitOfMeasure;
							}
						}
					}
					catch (Exception ex)
					{
						Worker?.ReportProgress(-1, new WiadomoscLoga("Błąd podczas ustawiania jm [" + documentItem.UnitOfMeasure + "]: " + ex.Message, ERodzajInfo.Ostrzezenie));
					}
					// A price before discount is set only when positive, so 0 or a negative value
					// leaves the default price.
					if (documentItem.UnitPrice > 0m)
					{
						suPozycja.CenaNettoPrzedRabatem = documentItem.UnitPrice;
					}
					// -1 marks a value not given, so a value of 0 is still applied; only negative
					// values are skipped.
					if (documentItem.UnitPriceAfterDiscount > -1m)
					{
						// With no price before discount, the after-discount price is copied in and
						// the discount is set to 0, so the position shows no discount.
						if (suPozycja.CenaNettoPrzedRabatem == 0)
						{
							suPozycja.RabatProcent = 0;
							suPozycja.CenaNettoPrzedRabatem = documentItem.UnitPriceAfterDiscount;
						}
						suPozycja.CenaNettoPoRabacie = documentItem.UnitPriceAfterDiscount;
					}
					if (!string.IsNullOrWhiteSpace(documentItem.Description))
					{
						// Description is cut to 255 characters.
						if (documentItem.Description.Length > 255)
						{
							documentItem.Description = documentItem.Description.Substring(0, 255);
						}
						suPozycja.Opis = documentItem.Description;
					}
					// Same -1 rule as the price after discount. The before-discount value is
					// filled only if it is still 0.
					if (documentItem.Amount > -1m)
					{
						if (suPozycja.WartoscNettoPrzedRabatem == 0)
						{
							suPozycja.WartoscNettoPrzedRabatem = documentItem.Amount;
						}
						suPozycja.WartoscNettoPoRabacie = documentItem.Amount;
					}
					if (documentItem.AmountWithTax > -1m)
					{
						if (suPozycja.WartoscBruttoPrzedRabatem == 0)
						{
							suPozycja.WartoscBruttoPrzedRabatem = documentItem.AmountWithTax;
						}
						suPozycja.WartoscBruttoPoRabacie = documentItem.AmountWithTax;
					}
					// When adding the item created more than one position, the position at index
					// count + 1 gets the same quantity. Each positive after-discount price and
					// value is then halved between the two positions, e.g. a net value of 100
					// becomes 50 on each.
					if (pozycje.Liczba > count + 1)
					{
						suPozycja2 = pozycje[count + 1];
						suPozycja2.IloscJm = documentItem.Quantity >= 0m ? documentItem.Quantity : 0m;
						if (suPozycja.CenaNettoPoRabacie > 0)
						{
							suPozycja2.CenaNettoPoRabacie = decimal.Divide(suPozycja.CenaNettoPoRabacie, 2);
						}
						if (suPozycja.CenaBruttoPoRabacie > 0)
						{
							suPozycja2.CenaBruttoPoRabacie = decimal.Divide(suPozycja.CenaBruttoPoRabacie, 2);
						}
						if (suPozycja.WartoscNettoPoRabacie > 0)
						{
							suPozycja2.WartoscNettoPoRabacie = decimal.Divide(suPozycja.WartoscNettoPoRabacie, 2);
						}
						if (suPozycja.WartoscBruttoPoRabacie > 0)
						{
							suPozycja2.WartoscBruttoPoRabacie = decimal.Divide(suPozycja.WartoscBruttoPoRabacie, 2);
						}
						if (suPozycja.CenaNettoPoRabacie > 0)
						{
							suPozycja.CenaNettoPoRabacie = decimal.Divide(suPozycja.CenaNettoPoRabacie, 2);
						}
						if (suPozycja.CenaBruttoPoRabacie > 0)
						{
							suPozycja.CenaBruttoPoRabacie = decimal.Divide(suPozycja.CenaBruttoPoRabacie, 2);
						}
						if (suPozycja.WartoscNettoPoRabacie > 0)
						{
							suPozycja.WartoscNettoPoRabacie = decimal.Divide(suPozycja.WartoscNettoPoRabacie, 2);
						}
						if (suPozycja.WartoscBruttoPoRabacie > 0)
						{
							suPozycja.WartoscBruttoPoRabacie = decimal.Divide(suPozycja.WartoscBruttoPoRabacie, 2);
						}
					}
				}
				catch (Exception ex2)
				{
					// Any error while filling the position is rethrown with the item's SKU and
					// name, so the whole import stops at this item.
					throw new Exception("Błąd dodawania pozycji [" + (eDocument.Items[i].SKU + " " + eDocument.Items[i].Name).Trim() + "] na dokument: " + ex2.Message);
				}
				}
				if (Worker != null)
				{
					Worker.ReportProgress(Funkcje.LiczProcent(i + 1, eDocument.Items.Count), new WiadomoscLoga(i + 1, eDocument.Items.Count, "Dodawanie pozycji na dokument"));
					if (Worker.CancellationPending)
					{
						throw new Exception("Zatrzymano przez użytkownika");
					}
				}
			}
			dok.AutoPrzeliczanie = true;
			// One recalculation of the whole document after every position has been written.
			dok.Przelicz();
		}
	}
}
