using System;
using System.Linq;

namespace files_4
{
    /// <summary>
    /// A short caller of the library: one table of three columns, a few rows entered as text, then
    /// each column found again and printed.
    /// </summary>
    public class Program
    {
        public static void Main()
        {
            Data_base data_base = new Data_base("shop");
            TableC table = new TableC();
            table.set_name("items");
            string[] names = { "name", "qty", "price" };
            string[] types = { "string", "int", "double" };
            for (int i = 0; i < names.Length; i++)
            {
                Coulmns column = new Coulmns();
                column.nameColm = names[i];
                column.set_dataType(types[i]);
                table.coluoms.Add(column);
            }
            table.coluoms[1].setConstrain("0", ">");
            data_base.tables.Add(table);

            // The second row's qty fails the rule and the third's does not convert.
            string[][] rows = { new[] { "pen", "3", "1.5" }, new[] { "book", "0", "12.25" }, new[] { "cup", "two", "4" } };
            foreach (string[] row in rows)
            {
                for (int i = 0; i < row.Length; i++)
                {
                    table.coluoms[i].convert_add_Value(row[i]);
                }
            }

            TableC found = data_base.tables[data_base.SearchT("items")];
            foreach (string name in names)
            {
                Coulmns column = found.coluoms[found.searchC(name)];
                Console.WriteLine(column.nameColm + " (" + column.dataTypeName + "): "
                    + string.Join(", ", column.Values.Select(v => v ?? "null")) + "; valid_type " + column.valid_type);
            }
        }
    }
}
