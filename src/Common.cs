/*
 * Turns a list of any object type into a DataTable by reflection, with one column per public
 * instance property and one row per item.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.Data;

namespace ChurchCerts
{
    public class Common
    {

        public static DataTable ToDataTable<T>(List<T> items)
        {
            // The table takes the type's name, so a List<Marriage> gives a table named Marriage.
            DataTable dataTable = new DataTable(typeof(T).Name);

            //Get all the properties
            PropertyInfo[] Props = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (PropertyInfo prop in Props)
            {
                //Setting column names as Property names
                dataTable.Columns.Add(prop.Name);
            }
            foreach (T item in items)
            {
                // Values follow the order of Props, which matches the column order; an empty list
                // yields the columns and no rows.
                var values = new object[Props.Length];
                for (var i = 0; i < Props.Length; i++)
                {
                    //inserting property values to datatable rows
                    values[i] = Props[i].GetValue(item, null);
                }
                dataTable.Rows.Add(values);
            }
            return dataTable;
        }

       
    }

}
