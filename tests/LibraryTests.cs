/*
 * Tests drive the library through its public members: a database holding tables, a table holding
 * columns, and a column that converts entered text to its type and checks it against a rule made
 * of one number and one operator. column_of builds the database, table and column chain that most
 * tests need, then returns the column found by name, so each of those tests also passes through
 * SearchT and searchC. messages_of runs a call while a timer closes each message box it raises and
 * collects the box texts. Tests that expect rule or error messages can then compare them exactly,
 * without anyone clicking.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace files_4
{
    /// <summary>
    /// One test for each use of the library, then the rules and error paths they rest on. All
    /// tests stay in this one class so that no two message boxes are open at once.
    /// </summary>
    public class LibraryTests
    {
        /// <summary>
        /// Builds a database holding table "items" holding one column "price" of this type, and
        /// finds the column again as a caller does.
        /// </summary>
        private static Coulmns column_of(string dataType)
        {
            Data_base data_base = new Data_base("shop");
            TableC table = new TableC();
            table.set_name("items");
            Coulmns column = new Coulmns();
            column.nameColm = "price";
            column.set_dataType(dataType);
            table.coluoms.Add(column);
            data_base.tables.Add(table);
            // With one table and one column, both name lookups are expected to return index 0.
            return data_base.tables[data_base.SearchT("items")].coluoms[table.searchC("price")];
        }

        /// <summary>
        /// Runs call, closing each message box it shows from a timer that ticks inside the box's
        /// modal loop, and returns the texts shown in order.
        /// </summary>
        private static List<string> messages_of(Action call)
        {
            // Boxes already read are kept here, so a box that is still listed on a later tick is
            // not read twice.
            List<Form> closed = new List<Form>();
            List<string> shown = new List<string>();
            // A Windows Forms timer ticks through the message loop, and a modal box runs its own
            // loop, so ticks still arrive while call() is blocked inside the box.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                // ToList copies the open forms first, because Close changes Application.OpenForms
                // during the loop.
                foreach (Form box in Application.OpenForms.Cast<Form>().Except(closed).ToList())
                {
                    // Mono's message box keeps its text in this private field.
                    shown.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    closed.Add(box);
                    box.Close();
                }
            };
            // The timer must start before the call, since a box blocks the call until the box is
            // closed.
            timer.Start();
            call();
            // Disposing stops the timer, so it cannot close boxes raised by later tests.
            timer.Dispose();
            return shown;
        }

        [Fact]
        public void Database_finds_the_first_table_with_a_name()
        {
            Data_base data_base = new Data_base("shop");
            foreach (string name in new[] { "users", "items", "items" })
            {
                TableC table = new TableC();
                table.set_name(name);
                data_base.tables.Add(table);
            }

            // The first match wins: "items" is expected at index 1, not 2, and a name that is
            // absent gives -1.
            Assert.Equal(1, data_base.SearchT("items"));
            Assert.Equal(-1, data_base.SearchT("orders"));
        }

        [Fact]
        public void Table_finds_the_first_column_with_a_name_case_sensitively()
        {
            Data_base data_base = new Data_base("shop");
            TableC table = new TableC();
            table.set_name("items");
            foreach (string name in new[] { "id", "Name", "Name" })
            {
                table.coluoms.Add(new Coulmns { nameColm = name });
            }
            data_base.tables.Add(table);

            TableC found = data_base.tables[data_base.SearchT("items")];
            Assert.Equal("items", found.name_table);
            // Of the two "Name" columns the first, at index 1, is expected, and "name" in lower
            // case finds nothing.
            Assert.Equal(1, found.searchC("Name"));
            Assert.Equal(-1, found.searchC("name"));
        }

        [Fact]
        public void Column_type_is_set_and_unknown_names_become_string()
        {
            foreach (string dataType in new[] { "int", "string", "float", "double" })
            {
                Assert.Equal(dataType, column_of(dataType).dataTypeName);
            }
            // An unknown type name such as "date" is expected to fall back to "string".
            Assert.Equal("string", column_of("date").dataTypeName);
        }

        [Fact]
        public void Entered_text_is_converted_to_the_column_type()
        {
            Coulmns ints = column_of("int");
            Coulmns floats = column_of("float");
            Coulmns doubles = column_of("double");
            Coulmns strings = column_of("string");
            ints.convert_add_Value("42");
            floats.convert_add_Value("1.25");
            doubles.convert_add_Value("2.5");
            strings.convert_add_Value("pen");

            // Cast<object> lets the stored typed values, such as 42 as a number rather than text,
            // compare with the expected objects.
            Assert.Equal(new object[] { 42 }, ints.Values.Cast<object>());
            Assert.Equal(new object[] { 1.25 }, floats.Values.Cast<object>());
            Assert.Equal(new object[] { 2.5 }, doubles.Values.Cast<object>());
            Assert.Equal(new object[] { "pen" }, strings.Values.Cast<object>());
            Assert.True(ints.valid_type && floats.valid_type && doubles.valid_type && strings.valid_type);
        }

        [Fact]
        public void Text_that_does_not_convert_adds_nothing_and_valid_type_stays_false()
        {
            Coulmns ints = column_of("int");
            // Text that fails to convert is expected to add nothing and to set valid_type false.
            ints.convert_add_Value("ten");
            Assert.Empty(ints.Values);
            Assert.False(ints.valid_type);

            // A later good value is added, but valid_type stays false, so a success does not reset
            // it.
            ints.convert_add_Value("7");
            Assert.Equal(new object[] { 7 }, ints.Values.Cast<object>());
            Assert.False(ints.valid_type);
        }

        [Fact]
        public void Bad_rule_number_or_empty_operator_shows_its_message()
        {
            Coulmns column = column_of("int");
            // "ten" is not a number, so no rule is set: HadConstrain stays false and
            // CharOfConstrain stays null.
            Assert.Equal(new[] { "sorry your counstrains number is invalid" }, messages_of(() => column.setConstrain("ten", ">")));
            Assert.False(column.HadConstrain);
            Assert.Null(column.CharOfConstrain);

            column.setConstrain("3", "<");
            // With an empty operator the message shows, yet the number 5 still replaces 3 and the
            // earlier "<" is kept.
            Assert.Equal(new[] { "sorry your counstrains char is invalid" }, messages_of(() => column.setConstrain("5", "")));
            Assert.Equal(5, column.numOfConstrain);
            Assert.Equal("<", column.CharOfConstrain);
        }

        [Fact]
        public void Value_failing_the_rule_adds_null_and_shows_a_message()
        {
            Coulmns column = column_of("int");
            column.setConstrain("10", ">=");
            Assert.Empty(messages_of(() => column.convert_add_Value("10")));
            // Under ">= 10", 10 passes with no message; 9 fails, shows one message and adds null
            // in its place, so each entry keeps its position.
            Assert.Equal(new[] { "your data not achive the constrain" }, messages_of(() => column.convert_add_Value("9")));
            Assert.Equal(new object[] { 10, null }, column.Values.Cast<object>());
            Assert.True(column.valid_type);
        }

        /// <summary>
        /// Each row sets the rule number to 5. For example, under "&lt;", 4 is kept and 5 fails.
        /// Under "!=", the first value "5" also fails, giving null, null and two messages.
        /// </summary>
        [Theory]
        [InlineData(">", "6", "5", 6)]
        [InlineData(">=", "5", "4", 5)]
        [InlineData("<", "4", "5", 4)]
        [InlineData("<=", "5", "6", 5)]
        [InlineData("=", "5", "6", 5)]
        [InlineData("!=", "5", "6", null)]
        public void Each_operator_keeps_what_meets_it(string charConstrain, string first, string fails, object kept)
        {
            Coulmns column = column_of("int");
            column.setConstrain("5", charConstrain);
            List<string> shown = messages_of(() =>
            {
                column.convert_add_Value(first);
                column.convert_add_Value(fails);
            });

            Assert.Equal(new object[] { kept, null }, column.Values.Cast<object>());
            // One message is expected for each value that fails.
            Assert.Equal(kept == null ? 2 : 1, shown.Count);
        }

        [Fact]
        public void Rule_on_a_double_or_string_column_keeps_values_of_its_type()
        {
            Coulmns doubles = column_of("double");
            // On a double column, 3.5 > 1 is kept, while 0.5 fails and becomes null.
            doubles.setConstrain("1", ">");
            Assert.Equal(new[] { "your data not achive the constrain" }, messages_of(() =>
            {
                doubles.convert_add_Value("3.5");
                doubles.convert_add_Value("0.5");
            }));
            Assert.Equal(new object[] { 3.5, null }, doubles.Values.Cast<object>());
            Assert.True(doubles.valid_type);

            Coulmns strings = column_of("string");
            strings.setConstrain("1", ">");
            // On a string column the text "pen" is added unchanged with no message, even under a
            // "> 1" rule.
            Assert.Empty(messages_of(() => strings.convert_add_Value("pen")));
            Assert.Equal(new object[] { "pen" }, strings.Values.Cast<object>());
        }
    }
}
