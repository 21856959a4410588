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
		/// list holds one entry per item, so list[i] always matches Items[i].
		/// </summary>
		private void DodajPozycje(SuDokument dok, EDocument preDokument) {
			decimal d = 1m;
			decimal num = 100m;
			decimal num2 = -1m;
			List<int> list = new List<int>();
			Towar towar = null;
			SuPozycje pozycje;
			SuPozycja suPozycja;
			SuPozycja suPozycja2;
			for (int i = 0; i < preDokument.Items.Count; i++)
			{
				
				DocumentItem documentItem = preDokument.Items[i];
				if (documentItem != null)
				{
					if (!documentItem.IsOneTimeService)
					{
						string text = "[" + preDokument.Items[i].SKU + "] " + preDokument.Items[i].Name;


						towar = this.NormeTor.Towary.Znajdz(documentItem);

						if (towar != null)
						{
							list.Add(towar.Identyfikator);
							towar.Zamknij();
						}
						else if (this.NormeTor.Ustawienia.Towary_GdyNieZnaleziono == ETowaryAkcjaGdyNieZnaleziono.DodajJakoUslugaJednorazowa)
						{
							Worker?.ReportProgress(-1, new WiadomoscLoga("Nie znaleziono: " + text + ": zostanie dodana jako usługa jednorazowa", ERodzajInfo.Ostrzezenie));
							// -2 marks an item to go on as a one-time service; -1 marks a null
							// item. Both are skipped by pozycje.Dodaj, which only ever gets a
							// found product id.
							list.Add(-2);
						}
						else
						{
							throw new SystemException("Błąd wyszukiwania: " + text + ": Subiekt nie wczytał wymaganej kartoteki mimo, że przed próbą importu została poprawnie dodana lub wyszukana.");
						}
					}
					else
					{
						list.Add(-2);
					}
				}
				else
				{
					list.Add(-1);
				}
				if (Worker != null)
				{
					Worker?.ReportProgress(Funkcje.LiczProcent(i, preDokument.Items.Count), new WiadomoscLoga(i, preDokument.Items.Count, "Weryfikacja pozycji..."));
					if (Worker?.CancellationPending ?? false)
					{
						throw new Exception("Zatrzymano przez użytkownika");
					}
				}
			}


			// An all-null item list throws here, so the second pass always has at least one
			// non-null item.
			if (list.Count == 0 || list.All((int a) => a == -1))
			{
				throw new Exception("Nie znaleziono pasujących pozycji");
			}
			dok.AutoPrzeliczanie = false;
			pozycje = dok.Pozycje;
			suPozycja = null;
			suPozycja2 = null;
			for (int i = 0; i < preDokument.Items.Count; i++)
			{
				DocumentItem documentItem = preDokument.Items[i];
				if (documentItem != null)
				{
				try
				{
					int count = pozycje.Liczba;
					if (list[i] == -2)
					{
						string text2 = PobierzNazweDlaUslugiJednorazowej(preDokument.Items[i]);
						if (preDokument.Items[i] == null || string.IsNullOrEmpty(text2))
						{
							throw new Exception("Błąd dodawania jako usługa jednorazowa nieznalezionej pozycji - Brak nazwy lub symbolu. Uzupełnij dane pozycji nr: " + (i + 1));
						}
						suPozycja = pozycje.DodajUslugeJednorazowa();
						suPozycja.UslJednNazwa = text2;
						if (!string.IsNullOrWhiteSpace(preDokument.Items[i].PKWiU))
						{
							suPozycja.UslJednPKWiU = preDokument.Items[i].PKWiU;
						}
					}
					else
					{
						suPozycja = pozycje.Dodaj(list[i]);
					}
					suPozycja.IloscJm = documentItem.Quantity >= 0m ? documentItem.Quantity : 0m;
					if (!string.IsNullOrWhiteSpace(documentItem.TaxCode) || documentItem.TaxRate.HasValue)
					{
						StawkaVAT stawkaVAT = null;
						int? idPanstwa = null;
						try
						{
							idPanstwa = this.NormeTor.Klienci.IdPanstwa(dok.KontrahentId);
						}
						catch
						{
						}
						// Country id 1 is treated like no country, so domestic rates, whose
						// IdPanstwo is null, are matched.
						if (idPanstwa == 1)
						{
							idPanstwa = null;
						}
						// These codes drop the country so they match rates stored without a
						// country.
						if (string.Equals(documentItem.TaxCode, "np", StringComparison.OrdinalIgnoreCase) || string.Equals(documentItem.TaxCode, "npo", StringComparison.OrdinalIgnoreCase) || string.Equals(documentItem.TaxCode, "ex", StringComparison.OrdinalIgnoreCase) || string.Equals(documentItem.TaxCode, "ue", StringComparison.OrdinalIgnoreCase) || string.Equals(documentItem.TaxCode, "oo", StringComparison.OrdinalIgnoreCase))
						{
							idPanstwa = null;
						}
						// Rates below 1 are taken as fractions and scaled to percent, e.g. 0.23
						// becomes 23; a rate of exactly 1 stays 1.
						if (documentItem.TaxRate.HasValue && documentItem.TaxRate < d)
						{
							documentItem.TaxRate *= num;
						}
						if (!string.IsNullOrWhiteSpace(documentItem.TaxCode))
						{
							stawkaVAT = this.NormeTor.StawkiVAT().Where((StawkaVAT s) => 
							{
								if (!(s.Nazwa.ToLower() == documentItem.TaxCode?.ToLower() || s.Symbol.ToLower() == documentItem.TaxCode?.ToLower()))
								{
									return false;
								}
								var x = s.IdPanstwo;
								var bar = idPanstwa;
								// Nullable equality: both null, or both set and equal.
								return x.GetValueOrDefault() == bar.GetValueOrDefault() && x.HasValue == bar.HasValue;
							}).FirstOrDefault();
						}
						if (stawkaVAT == null && documentItem.TaxRate.HasValue)
						{
							stawkaVAT = this.NormeTor.StawkiVAT().Where((StawkaVAT s) => 
							{
								if (s.Stawka != documentItem.TaxRate.Value && s.Symbol != documentItem.TaxRate.Value.ToString())
								{
									return false;
								}
								int? idPanstwo = s.IdPanstwo;
								int? bar = idPanstwa;
								return idPanstwo.GetValueOrDefault() == bar.GetValueOrDefault() && idPanstwo.HasValue == bar.HasValue;
							}).FirstOrDefault();
						}
						// Last resort: read the code as a number, e.g. "23%" gives 23 and "8.5" is
						// turned into "8,5" before parsing; this match ignores the country.
						if (stawkaVAT == null && documentItem.TaxCode != null && decimal.TryParse(documentItem.TaxCode.Replace("%", "").Replace(".", ","), out var result))
						{
							stawkaVAT = this.NormeTor.StawkiVAT().Where((StawkaVAT s) => s.Stawka == result).FirstOrDefault();
						}
						if (stawkaVAT != null)
						{
							suPozycja.VatId = stawkaVAT.ID;
						}
						else
						{
							string text3 = "Polska";
							if (idPanstwa.HasValue)
							{
								Panstwo panstwo = this.NormeTor.Panstwa().FirstOrDefault((Panstwo x) => x.ID == idPanstwa);
								if (panstwo != null)
								{
									text3 = panstwo.Nazwa;
								}
							}
							// The message shows the tax code if there is one, otherwise the
							// numeric rate.
							object arg = (!string.IsNullOrWhiteSpace(documentItem.TaxCode)) ? ((object)documentItem.TaxCode) : ((object)documentItem.TaxRate);
							throw new Exception("Nie można było dodać pozycji na dokument, ponieważ nie znaleziono w Subiekcie stawki VAT: " + arg + ", dla państwa " + text3);
						}
					}
					// A unit that cannot be set only logs a warning; the item is still added with
					// its current unit.
					try
					{
						if (!string.IsNullOrWhiteSpace(documentItem.UnitOfMeasure))
						{
							// Units are cut to 10 characters before the "pce" check and the
							// comparison.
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
								// Checked against list[i], which for a one-time service is -2, not
								// a product id.
								if (this.NormeTor.Towary.CzyTowarMaJm(list[i], documentItem.UnitOfMeasure) < 1)
								{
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
					if (documentItem.UnitPrice > 0m)
					{
						suPozycja.CenaNettoPrzedRabatem = documentItem.UnitPrice;
					}
					// num2 is -1, so a value of 0 is still applied; only negative values are
					// skipped.
					if (documentItem.UnitPriceAfterDiscount > num2)
					{
						// With no list price, the discounted price is used as the base with a 0%
						// discount, so the price after discount stays the same.
						if (suPozycja.CenaNettoPrzedRabatem == 0)
						{
							suPozycja.RabatProcent = 0;
							suPozycja.CenaNettoPrzedRabatem = documentItem.UnitPriceAfterDiscount;
						}
						suPozycja.CenaNettoPoRabacie = documentItem.UnitPriceAfterDiscount;
					}
					if (!string.IsNullOrWhiteSpace(documentItem.Description))
					{
						// Descriptions longer than 255 characters are cut to 255.
						if (documentItem.Description.Length > 255)
						{
							documentItem.Description = documentItem.Description.Substring(0, 255);
						}
						suPozycja.Opis = documentItem.Description;
					}
					if (documentItem.Amount > num2)
					{
						if (suPozycja.WartoscNettoPrzedRabatem == 0)
						{
							suPozycja.WartoscNettoPrzedRabatem = documentItem.Amount;
						}
						suPozycja.WartoscNettoPoRabacie = documentItem.Amount;
					}
					if (documentItem.AmountWithTax > num2)
					{
						if (suPozycja.WartoscBruttoPrzedRabatem == 0)
						{
							suPozycja.WartoscBruttoPrzedRabatem = documentItem.AmountWithTax;
						}
						suPozycja.WartoscBruttoPoRabacie = documentItem.AmountWithTax;
					}
					// If adding the item created more than one new position, the second one gets
					// the same quantity, and the positive after-discount prices and amounts are
					// split evenly between the two, e.g. a net amount of 100 gives 50 and 50.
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
					// Wraps any item error with the item's SKU and name; a null SKU or name just
					// joins as empty.
					throw new Exception("Błąd dodawania pozycji [" + (preDokument.Items[i].SKU + " " + preDokument.Items[i].Name).Trim() + "] na dokument: " + ex2.Message);
				}
				}
				if (Worker != null)
				{
					Worker.ReportProgress(Funkcje.LiczProcent(i + 1, preDokument.Items.Count), new WiadomoscLoga(i + 1, preDokument.Items.Count, "Dodawanie pozycji na dokument"));
					if (Worker.CancellationPending)
					{
						throw new Exception("Zatrzymano przez użytkownika");
					}
				}
			}
			// Recalculate once after all positions are set, so the values written above are not
			// recomputed one step at a time.
			dok.AutoPrzeliczanie = true;
			dok.Przelicz();
		}
	}
}
