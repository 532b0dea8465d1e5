/*
 * Holds a database name and its list of TableC tables, and finds a table's position in that list
 * by name.
 */
using System.Collections.Generic;
using System.Linq;

namespace files_4
{
    public class Data_base
    {
        private string _data_base_Name;
        public string Data_base_Name { get => _data_base_Name; set => _data_base_Name = value; }

        private List<TableC> _tables;

        public List<TableC> tables { get => _tables; set => _tables = value; }
        public Data_base(string name_dataBase)
        {
            Data_base_Name = name_dataBase;
            tables = new List<TableC>();
        }
        /// <summary>
        /// Leaves the name null but still creates an empty table list.
        /// </summary>
        public Data_base()
        {
            tables = new List<TableC>();
        }

        /// <summary>
        /// Scans in order with case-sensitive ==, returning the first matching index, or -1 when
        /// none match or the list is empty.
        /// </summary>
        public int SearchT(string nameT)
        {
            for (int i = 0; i < tables.Count; i++)
            {
                if (tables.ElementAt(i).name_table == nameT)
                {
                    return i;
                }
            }
            return -1;
        }




    }

}
