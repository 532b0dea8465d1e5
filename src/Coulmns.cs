/*
 * Stores one table column: its type name, the values entered for it, and an optional numeric rule
 * each value must meet. set_dataType fixes the type name, setConstrain sets up the rule, and
 * convert_add_Value parses each text entry, checks it with achieve_Constrain and appends it to
 * Values. Parse failures are caught and noted in valid_type, while rule failures append null and
 * show a message box.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace files_4
{
    public class Coulmns
    {
        /// <summary>
        /// Starts true and is set to false by any conversion in convert_add_Value that throws; no
        /// code here sets it back.
        /// </summary>
        public  bool valid_type = true;
        public  int index_forign = -1;

        private string _dataTypeName;
        public string dataTypeName { get => _dataTypeName; set => _dataTypeName = value; }
        private string _nameColm;
        public string nameColm { get => _nameColm; set => _nameColm = value; }

        private int _numOfConstrain;
        public int numOfConstrain { get => _numOfConstrain; set => _numOfConstrain = value; }

        private bool _hadConstrain;
        public bool HadConstrain { get => _hadConstrain; set => _hadConstrain = value; }

        private string _charOfConstrain;
        public string CharOfConstrain { get => _charOfConstrain; set => _charOfConstrain = value; }

        /// <summary>
        /// Holds parsed values in entry order: int for "int", double for "float" and "double", the
        /// raw text otherwise, or null where a rule rejected the value.
        /// </summary>
        public  List<dynamic> Values = new List<dynamic>();

        private bool _allow = false;
        public bool allow { get => _allow; set => _allow = value; }

        /// <summary>
        /// Gets a value whose runtime type follows the type name: 8 for "int", 5.5 for "float" and
        /// "double", an empty string for anything else.
        /// </summary>
        public object DataType;

        public void set_dataType(string dataType)
        {
            dataTypeName = dataType;
            switch (dataType)
            {
                case "int":
                    DataType = 8;
                    break;
                case "string":
                    DataType = "";
                    break;

                case "float":
                    DataType = 5.5;
                    break;
                case "double":
                    DataType = 5.5;
                    break;
                // Any other name, including null, is rewritten to "string", so later switches on
                // dataTypeName see only the four known names.
                default:
                    DataType = "";
                    dataTypeName = "string";
                    break;
            }

        }

        public void convert_add_Value(string texttag)
        {
            // Running set_dataType again first turns an unset or unknown type name into "string"
            // before parsing.
            set_dataType(dataTypeName);
            try
            {
                // A rule is checked on the number read for the column's type; a string column
                // keeps its text as it is.
                if (HadConstrain && dataTypeName != "string")
                {
                    // For "int" the text is parsed as Int32, otherwise as double; text that fails
                    // to parse throws into the catch, so nothing is added.
                    dynamic num = dataTypeName == "int" ? (dynamic)Convert.ToInt32(texttag) : Convert.ToDouble(texttag);
                    if (achieve_Constrain(num))
                    {
                        Values.Add(num);
                    }
                    else
                    {
                        // The null keeps a slot for the rejected entry, e.g. rule ">" with limit
                        // 10 and text "7" gives 7 > 10 false, so null is added.
                        Values.Add(null);
                        MessageBox.Show("your data not achive the constrain");

                    }
                }
                else
                {
                    switch (dataTypeName)
                    {

                        case "int":
                            Values.Add(Convert.ToInt32(texttag));
                            break;

                        case "string":
                            Values.Add(texttag);
                            break;

                        case "float":
                            Values.Add(Convert.ToDouble(texttag));
                            break;
                        case "double":
                            Values.Add(Convert.ToDouble(texttag));
                            break;
                        default:
                            Values.Add(texttag);
                            break;
                    }

                }
            }
            catch (Exception ex)
            {
                // Format or overflow errors from Convert end here, leaving Values unchanged.
                valid_type = false;
            }


        }

        /// <summary>
        /// HadConstrain is set only once the number parses, so a bad number turns no rule on and
        /// leaves an earlier rule as it was.
        /// </summary>
        public void setConstrain(string numberTxt, string charConstrain)
        {
            try
            {
                numOfConstrain = Convert.ToInt32(numberTxt);
                HadConstrain = true;


                // With an empty operator the rule is still switched on by the line above, and
                // CharOfConstrain keeps whatever it held before.
                if (charConstrain != "")
                {
                    CharOfConstrain = charConstrain;
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("sorry your counstrains char is invalid");
                }

            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("sorry your counstrains number is invalid");
            }

        }

        /// <summary>
        /// The int limit is compared against the value as a double; an operator other than the five
        /// below, or a null one, falls through and returns false.
        /// </summary>
        private bool achieve_Constrain(double num)
        {
            if (!HadConstrain)
            {
                return false;
            }
            switch (CharOfConstrain)
            {

                case ">":
                    if (num > numOfConstrain)
                    {
                        return true;
                    }
                    break;
                case ">=":
                    if (num >= numOfConstrain)
                    {
                        return true;
                    }
                    break;
                case "<":
                    if (num < numOfConstrain)
                    {
                        return true;
                    }
                    break;
                case "<=":
                    if (num <= numOfConstrain)
                    {
                        return true;
                    }
                    break;

                case "=":
                    if (num == numOfConstrain)
                    {
                        return true;
                    }
                    break;

            }
            return false;

        }
    }
}
