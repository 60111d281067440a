/*
 * Represents one row of a configuration diff report: it extends ConfigReportItem with five further
 * values, Value2 to Value6, to set against the inherited Value, plus a Diff status. Each setter
 * raises NotifyPropertyChanged with its own property name. compareTwo to compareSix each test
 * Value against one other value through the shared static compare and fold the result into Diff
 * with a bitwise OR, so a mismatch found by one call persists through later calls. TestData builds
 * a fixed sample list grouped by section, and LoggedInUser formats the current user's name for
 * display.
 */
using System;
using System.Collections.Generic;
using CS_BaseInterface.Reporting;
using JalsaLia.UserAdmin;
using MultiLang;

namespace GalvaRel.Reporting
{
    /// <summary>
    /// object used for ReportViewer Diff-Report
    /// </summary>
    public class DiffReportObject : ConfigReportItem
    {
        /// <summary>
        /// Backing store for Value2; it may hold any object, and compare reads it only through
        /// ToString, so its type matters only for how it prints.
        /// </summary>
        private object _value2;
        private object _value3;
        private object _value4;
        private object _value5;
        private object _value6;

        /// <summary>
        /// Starts at 0. The compare methods OR their 0 or -1 results into it, so through them it
        /// can only move to -1 and never back; assign Diff directly to reset it before a fresh
        /// round of comparisons.
        /// </summary>
        private int _diff;

        /// <summary>
        /// Second value for compare
        /// </summary>
        public object Value2 { get { return _value2; } set { _value2 = value; NotifyPropertyChanged("Value2"); } }
        /// <summary>
        /// Third value for compare
        /// </summary>
        public object Value3 { get { return _value3; } set { _value3 = value; NotifyPropertyChanged("Value3"); } }
        /// <summary>
        /// Fourth value for compare
        /// </summary>
        public object Value4 { get { return _value4; } set { _value4 = value; NotifyPropertyChanged("Value4"); } }
        /// <summary>
        /// Fifth value for compare
        /// </summary>
        public object Value5 { get { return _value5; } set { _value5 = value; NotifyPropertyChanged("Value5"); } }
        /// <summary>
        /// Sixth value for compare
        /// </summary>
        public object Value6 { get { return _value6; } set { _value6 = value; NotifyPropertyChanged("Value6"); } }
        /// <summary>
        /// field to mark the diff status
        /// </summary>
        public int Diff { get { return _diff; } set { _diff = value; NotifyPropertyChanged("Diff"); } }

        /// <summary>
        /// Recomputed on every read from UserManager.Instance.GetCurrentUser(); the user and its
        /// FamilyName and FirstName must be non-null because their Length is read. With FamilyName
        /// "A", FirstName "B" and LoginName "ab" the result is "A, B (ab)"; with both names empty
        /// it is just "ab".
        /// </summary>
        public string LoggedInUser
        {
            get
            {
                IUser user = UserManager.Instance.GetCurrentUser();

                string retstr = "";
                if (user.FamilyName.Length > 0)
                {
                    retstr = user.FamilyName;
                }

                if (user.FirstName.Length > 0)
                {
                    // Appends a comma separator and the first name to whatever retstr holds at
                    // this point.
                    retstr = retstr + ", " + user.FirstName;
                }

                // The login name goes in parentheses only when some name part was added; otherwise
                // it becomes the whole result.
                if (retstr.Length > 0)
                {
                    retstr = retstr + " (" + user.LoginName + ")";
                }
                else
                {
                    retstr = user.LoginName;
                }

                return retstr;
            }
            private set
            {
                //we really should not implement a set...
            }
        }

        /// <summary>
        /// Each read builds a new list of new objects, so changes to one returned list never show
        /// in the next, and every Name text is fetched again through ml.ml_string.
        /// </summary>
        public static List<DiffReportObject> TestData
        {
            get
            {
                // Rows come in groups: each Group opens with a row carrying only a Fitting number
                // and a Name, followed by rows with Value, Value2 and/or Value3, a Unit and a
                // preset Diff. These Diff values are written in directly here and are not produced
                // by the compare methods.
                return new List<DiffReportObject>()
                           {
                               new DiffReportObject() {Group = "Administration", Fitting = 1000, Name = ml.ml_string(236, "Administration")},
                               new DiffReportObject() {Group = "Administration", Fitting = 2001, Name = ml.ml_string(237, "Test 1"), Value = "Value 1", Value2 = "Value 1", Value3 = "Value 2", Diff = -1, Unit = "mm"},
                               new DiffReportObject() {Group = "Administration", Fitting = 2002, Name = ml.ml_string(238, "Test 2"), Value = "Value 1", Value2 = "Value 2", Value3 = "Value 2", Diff = -1, Unit = "mm/s"},
                               new DiffReportObject() {Group = "Administration", Fitting = 2003, Name = ml.ml_string(239, "Test 3"), Value = "Value 2", Value2 = "Value 2", Value3 = "Value 2", Diff = 1, Unit = "mm/s²"},
                               new DiffReportObject() {Group = "General", Fitting = 1000, Name = ml.ml_string(3, "Grundeinstellungen")},
                               new DiffReportObject() {Group = "General", Fitting = 1001, Name = ml.ml_string(237, "Test 1"), Value = "Value 1", Value2 = "Value 1", Value3 = "Value 2", Diff = -1, Unit = "µm"},
                               new DiffReportObject() {Group = "General", Fitting = 1002, Name = ml.ml_string(238, "Test 2"), Value = "Value 1", Value2 = "Value 2", Value3 = "Value 2", Diff = -1, Unit = "g"},
                               new DiffReportObject() {Group = "General", Fitting = 1003, Name = ml.ml_string(239, "Test 3"), Value = "Value 2", Value2 = "Value 2", Value3 = "Value 2", Diff = 1, Unit = "mV/mm/s"},
                               new DiffReportObject() {Group = "Sensor", Fitting = 2000, Name = ml.ml_string(240, "Sensoreingang")},
                               new DiffReportObject() {Group = "Sensor", Fitting = 2001, Name = ml.ml_string(237, "Test 1"), Value = "Value 1", Value2 = "Value 1", Value3 = "Value 2", Diff = -1, Unit = "mil"},
                               new DiffReportObject() {Group = "Sensor", Fitting = 2002, Name = ml.ml_string(238, "Test 2"), Value = "Value 1", Value2 = "Value 2", Value3 = "Value 2", Diff = -1, Unit = "mil/s"},
                               new DiffReportObject() {Group = "Sensor", Fitting = 2003, Name = ml.ml_string(239, "Test 3"), Value = "Value 2", Value2 = "Value 2", Value3 = "Value 2", Diff = 1, Unit = "m"},
                               new DiffReportObject() {Group = "Sensor", Fitting = 2004, Name = ml.ml_string(241, "Test 4"), Value = "Value 1", Value2 = "Value 1", Diff = 0, Unit = "mm"},
                               new DiffReportObject() {Group = "Sensor", Fitting = 2005, Name = ml.ml_string(242, "Test 5"), Value = "Value 1", Value3 = "Value 2", Diff = -1, Unit = "mm/s²"},
                               new DiffReportObject() {Group = "AO 1", Fitting = 3000, Name = ml.ml_string(218, "Analoger Ausgang 1")},
                               new DiffReportObject() {Group = "AO 1", Fitting = 3001, Name = ml.ml_string(243, "Test AO 1 1"), Value = "Value 1", Value2 = "Value 1", Value3 = "Value 2", Diff = 3, Unit = "km"},
                               new DiffReportObject() {Group = "AO 1", Fitting = 3002, Name = ml.ml_string(244, "Test AO 1 2"), Value = "Value 1", Value2 = "Value 2", Value3 = "Value 2", Diff = 2, Unit = "mV/mm/s"},
                               new DiffReportObject() {Group = "AO 1", Fitting = 3003, Name = ml.ml_string(245, "Test AO 1 3"), Value = "Value 2", Value2 = "Value 2", Value3 = "Value 2", Diff = 1, Unit = "mm"},
                               new DiffReportObject() {Group = "AO 1", Fitting = 3004, Name = ml.ml_string(246, "Test AO 1 4"), Value = "Value 1", Value2 = "Value 1", Diff = 0, Unit = "mm"},
                               new DiffReportObject() {Group = "AO 1", Fitting = 3005, Name = ml.ml_string(247, "Test AO 1 5"), Value = "Value 1", Value3 = "Value 2", Diff = -1, Unit = "mm/s²"},
                               new DiffReportObject() {Group = "AO 2", Fitting = 4000, Name = ml.ml_string(248, "Analoger Ausgang 2")},
                               new DiffReportObject() {Group = "AO 2", Fitting = 4001, Name = ml.ml_string(249, "Test AO 2 1"), Value = "Value 1", Value2 = "Value 1", Value3 = "Value 2", Diff = 1, Unit = "mV/mm/s"},
                               new DiffReportObject() {Group = "AO 2", Fitting = 4002, Name = ml.ml_string(250, "Test AO 2 2"), Value = "Value 1", Value2 = "Value 2", Value3 = "Value 2", Diff = 3, Unit = "mV/mm/s"},
                               new DiffReportObject() {Group = "AO 2", Fitting = 4003, Name = ml.ml_string(251, "Test AO 2 3"), Value = "Value 2", Value2 = "Value 2", Value3 = "Value 2", Diff = -1, Unit = "mm"},
                               new DiffReportObject() {Group = "AO 2", Fitting = 4004, Name = ml.ml_string(252, "Test AO 2 4"), Value = "Value 1", Value2 = "Value 1", Diff = 0, Unit = "mm/s²"},
                               new DiffReportObject() {Group = "AO 2", Fitting = 4005, Name = ml.ml_string(253, "Test AO 2 5"), Value = "Value 1", Value3 = "Value 2", Diff = 0, Unit = "mm/s²"},
                               new DiffReportObject() {Group = "DO", Fitting = 5000, Name = ml.ml_string(6, "Digitale Ausgänge")},
                               new DiffReportObject() {Group = "DO", Fitting = 5001, Name = ml.ml_string(254, "Test DO 1"), Value = "Value 1", Value2 = "Value 1", Value3 = "Value 2", Diff = 1, Unit = "mm/s²"},
                               new DiffReportObject() {Group = "DO", Fitting = 5002, Name = ml.ml_string(255, "Test DO 2"), Value = "Value 1", Value2 = "Value 2", Value3 = "Value 2", Diff = 3, Unit = "mm/s²"},
                               new DiffReportObject() {Group = "DO", Fitting = 5003, Name = ml.ml_string(256, "Test DO 3"), Value = "Value 2", Value2 = "Value 2", Value3 = "Value 2", Diff = -1, Unit = "m/s²"},
                               new DiffReportObject() {Group = "DO", Fitting = 5004, Name = ml.ml_string(257, "Test DO 4"), Value = "Value 1", Value2 = "Value 1", Diff = -1, Unit = "mV/mm/s"},
                               new DiffReportObject() {Group = "DO", Fitting = 5005, Name = ml.ml_string(258, "Test DO 5"), Value = "Value 1", Value3 = "Value 2", Diff = 1, Unit = "mm"},
                               new DiffReportObject() {Group = "Test", Fitting = 6000, Name = ml.ml_string(259, "Test")},
                               new DiffReportObject() {Group = "Test", Fitting = 6001, Name = ml.ml_string(237, "Test 1"), Value = "Value 1", Value2 = "Value 1", Value3 = "Value 2", Diff = 1, Unit = "mm"},
                               new DiffReportObject() {Group = "Test", Fitting = 6002, Name = ml.ml_string(238, "Test 2"), Value = "Value 1", Value2 = "Value 2", Value3 = "Value 2", Diff = 3, Unit = "g"},
                               new DiffReportObject() {Group = "Test", Fitting = 6003, Name = ml.ml_string(239, "Test 3"), Value = "Value 2", Value2 = "Value 2", Value3 = "Value 2", Diff = -1, Unit = "mm/s²"},
                               new DiffReportObject() {Group = "Test", Fitting = 6004, Name = ml.ml_string(241, "Test 4"), Value = "Value 1", Value2 = "Value 1", Diff = 0, Unit = "mV"},
                               new DiffReportObject() {Group = "Test", Fitting = 6005, Name = ml.ml_string(242, "Test 5"), Value = "Value 1", Value3 = "Value 2", Diff = 0, Unit = "mV/mm/s"},
                           };
            }
        }

        /// <summary>
        /// Compare Value against Value2
        /// </summary>
        /// <returns></returns>
        public int compareTwo()
        {
            // compare returns 0 or -1; -1 has every bit set, so Diff | -1 is -1 and Diff | 0
            // leaves Diff as it was. Starting from Diff 0 with Value "a" and Value2 "A" the result
            // stays 0; with Value2 "b" it becomes -1, and later compare calls cannot clear it. The
            // setter raises the Diff notification even when the value does not change.
            Diff |= compare(Value, Value2);
            // Returns the accumulated Diff, not just this comparison's outcome, so a mismatch
            // found earlier by another compare method shows here too.
            return Diff;
        }

        /// <summary>
        /// Compare Value against Value3
        /// </summary>
        /// <returns></returns>
        public int compareThree()
        {
            // Same folding as compareTwo: calling compareTwo and then compareThree from Diff 0
            // gives 0 only if both pairs match, and -1 if either differs.
            Diff |= compare(Value, Value3);
            return Diff;
        }

        /// <summary>
        /// Compare Value against Value4
        /// </summary>
        /// <returns></returns>
        public int compareFour()
        {
            // With Value4 left null and Value non-null, compare returns -1, so Diff becomes -1.
            Diff |= compare(Value, Value4);
            return Diff;
        }

        /// <summary>
        /// Compare Value against Value5
        /// </summary>
        /// <returns></returns>
        public int compareFive()
        {
            // Folds the Value against Value5 result into Diff the same way as the other compare
            // methods.
            Diff |= compare(Value, Value5);
            return Diff;
        }

        /// <summary>
        /// Compare Value against Value6
        /// </summary>
        /// <returns></returns>
        public int compareSix()
        {
            // Folds the Value against Value6 result into Diff; from a non-negative preset such as
            // 1, a match keeps 1 and a mismatch turns it into -1.
            Diff |= compare(Value, Value6);
            return Diff;
        }

        /// <summary>
        /// generic compare of two values
        /// 0 = same
        /// -1 = different
        /// </summary>
        /// <param name="value1"></param>
        /// <param name="value2"></param>
        /// <returns></returns>
        private static int compare(object value1, object value2)
        {
            // This local Diff hides the Diff property, so the static method changes no instance
            // state.
            int Diff = 0;
            try
            {
                // Two nulls count as equal and give 0; a null on only one side counts as a
                // difference.
                if (value1 == null)
                {
                    if (value2 == null)
                        return Diff;
                    // The assignment only sets the local before -1 is returned.
                    return Diff = -1;
                }
                else
                {
                    if (value2 == null)
                    {
                        Diff = -1;
                        return -1;
                    }
                    else
                    {
                        //Comparison of working modes has to be done without respect of case
                        string _value1 = value1.ToString();
                        // Both sides are turned into text, so values of different types compare by
                        // their printed form: the int 5 and the string "5" both print as "5" and
                        // match.
                        string _value2 = value2.ToString();
                        // Uses the current culture's case rules, so "Value 1" and "VALUE 1" match,
                        // and the outcome for some letters can vary with the culture of the
                        // running thread.
                        Diff = _value1.Equals(_value2, StringComparison.CurrentCultureIgnoreCase) ? 0 : -1;
                    }
                }
            }
            catch (Exception)
            {
                // Any exception from ToString or Equals counts as a difference instead of reaching
                // the caller.
                Diff = -1;
            }
            // Reached on the non-null path and after a caught exception; returns 0 or -1.
            return Diff;
        }

    }
}
