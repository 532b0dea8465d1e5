/*
 * Represents one table as a name and an ordered list of Coulmns, with a lookup of a column's index
 * by its name.
 */
using System.Collections.Generic;
using System.Linq;

namespace files_4
{
    public class TableC
    {
        public string name_prim = null;
        private string _name_table;
        public string name_table { get => _name_table; set => _name_table = value; }

        private List<Coulmns> _coluoms;

        public List<Coulmns> coluoms { get => _coluoms; set => _coluoms = value; }


        public TableC()
        {
            coluoms = new List<Coulmns>();
        }




        /// <summary>
        /// Returns the index of the first column whose nameColm equals nameC exactly, or -1, so
        /// callers must check before indexing coluoms.
        /// </summary>
        public int searchC(string nameC)
        {
            for (int i = 0; i < coluoms.Count; i++)
            {
                if (coluoms.ElementAt(i).nameColm == nameC)
                {
                    return i;
                }
            }
            return -1;
        }



        public void set_name(string name)
        {
            name_table = name;
        }
    }

}
