/*
 * Translates the integer VAT operation code stored on an InsERT document into this program's
 * transaction-type enum, returning null when the code has no counterpart, so callers can tell an
 * unmapped code from a real type.
 */
using zenrilor.PreEncjeERP;
using GusGetterClient;
using InsERT;
using System.Data.OleDb;
using System.Windows.Forms;

namespace NormeTor
{
    public partial class DokumentyHelper
    {
        /// <summary>
        /// Compares TransakcjaRodzajOperacjiVat against each listed code in turn and returns on the
        /// first match; the value is not validated or range-checked, so any integer is accepted.
        /// </summary>
        private ERodzajTransakcjiVAT? PobierzRodzajTransakcjiVAT(SuDokument dok)
        {
            // The branches are not in numeric order (12 and 2 come after 23, and 20 comes before
            // 19), so before adding a code, check the whole chain for an existing test of it,
            // because only the first matching branch would ever run.
            if (dok.TransakcjaRodzajOperacjiVat == 0)
            {
                return ERodzajTransakcjiVAT.Krajowa;
            }
            else if (dok.TransakcjaRodzajOperacjiVat == 1)
            {
                return ERodzajTransakcjiVAT.WNT;
            }
            else if (dok.TransakcjaRodzajOperacjiVat == 4)
            {
                return ERodzajTransakcjiVAT.WE;
            }
            else if (dok.TransakcjaRodzajOperacjiVat == 6)
            {
                return ERodzajTransakcjiVAT.WDT;
            }
            else if (dok.TransakcjaRodzajOperacjiVat == 21)
            {
                return ERodzajTransakcjiVAT.ZwolnieniePodmiotowe;
            }
            else if (dok.TransakcjaRodzajOperacjiVat == 22)
            {
                return ERodzajTransakcjiVAT.Turystyczne;
            }
            else if (dok.TransakcjaRodzajOperacjiVat == 23)
            {
                return ERodzajTransakcjiVAT.NiepodlegajacesVAT;
            }
            else if (dok.TransakcjaRodzajOperacjiVat == 12)
            {
                return ERodzajTransakcjiVAT.ZwolnienieArt113;
            }
            else if (dok.TransakcjaRodzajOperacjiVat == 2)
            {
                return ERodzajTransakcjiVAT.MarzaBiura;
            }
            else if (dok.TransakcjaRodzajOperacjiVat == 3)
            {
                return ERodzajTransakcjiVAT.OSS;
            }
            else if (dok.TransakcjaRodzajOperacjiVat == 20)
            {
                return ERodzajTransakcjiVAT.ObciazenieNabywcyZachowanePrawoOdliczenia;
            }
            else if (dok.TransakcjaRodzajOperacjiVat == 19)
            {
                return ERodzajTransakcjiVAT.ObciazenieNabywcyNieZachowanePrawoOdliczenia;
            }
            else if (dok.TransakcjaRodzajOperacjiVat == 7)
            {
                return ERodzajTransakcjiVAT.ObciazenieNabywcyNieZachowanePrawoOdliczeniaBezSelfBilling;
            }
            else if (dok.TransakcjaRodzajOperacjiVat == 8)
            {
                return ERodzajTransakcjiVAT.ObciazenieNabywcyNieZachowanePrawoOdliczeniaSelfBilling;
            }
            else
            {
                // Every code outside the fourteen listed values, for example 5, 9 or 13, ends
                // here, so callers must check the nullable result before using it.
                return null;
            }
        }
    }
}
