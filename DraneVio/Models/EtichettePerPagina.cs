/*
 * Pairs a list of page names with a list of label and value tuples, which hold localized text per
 * page.
 */
using System.Collections.Generic;

namespace DraneVio.Models
{
    public class EtichettePerPagina
    {
        private List<string> _namePage;

        public List<string> namePage { get; set; }
        public List<(string etichetta, string valore)> EtichettaValore { get; set; }
    }
}
