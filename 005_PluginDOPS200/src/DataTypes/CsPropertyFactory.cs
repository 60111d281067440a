/*
 * Turns the public properties of a configuration object into report rows. The constructor calls
 * FillFields once, which adds one heading row for each of six known groups and one row for each
 * property marked with CsAttribute, giving each row a sort key made of its group's base (in steps
 * of 10000) plus its group sequence. Property values are read by reflection, shown as "-" when a
 * CsEnabledAttribute reports the property as disabled, divided by the attribute's factor, and
 * passed through any converter. PropList then sorts the rows by that key and keeps only the six
 * known groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using CS_BaseInterface.Reporting;
using MultiLang;

namespace Plugin_DOPS_300.DataTypes
{
    public class CsPropertyFactory
    {
        /// <summary>
        /// Builds a fresh list on each read. OrderBy is stable, so a heading and a property with
        /// sequence 0 share a key, but the heading was added first and stays in front. Rows in any
        /// other group, such as those placed in the 70000 range, are left out.
        /// </summary>
        public List<ConfigReportItem> PropList
        {
            get
            {
                List<ConfigReportItem> programList = new List<ConfigReportItem>();
                IEnumerable<ConfigReportItem> purePropList = _propList.OrderBy(attr => attr.Fitting)
                                                                      .Where(attr => attr.Group == "General" ||
                                                                                     attr.Group == "Sensor" ||
                                                                                     attr.Group == "AO 1"  ||
                                                                                     attr.Group == "AO 2"  ||
                                                                                     attr.Group == "DO"    ||
                                                                                     attr.Group == "Test");
                foreach (var property in purePropList)
                {
                    programList.Add(property);
                }

                return programList;
            }
        }

        #region private data
        private Data_3_0 _data;

        /// <summary>
        /// Holds heading rows and property rows in insertion order and is never cleared.
        /// </summary>
        private List<ConfigReportItem> _propList = new List<ConfigReportItem>();
        #endregion

        public CsPropertyFactory(Data_3_0 data)
        {
            _data = data;
            FillFields(data);
        }

        /// <summary>
        /// Appends to the existing list, so a second call adds the six headings and every property
        /// row again. The object passed in need not be the one stored in _data.
        /// </summary>
        public void FillFields(object toFill)
        {
            _propList.Add(new ConfigReportItem { Group = "General", Fitting = 10000, Name = ml.ml_string(3, "Grundeinstellungen") });
            _propList.Add(new ConfigReportItem { Group = "Sensor", Fitting = 20000, Name = ml.ml_string(4, "Sensoreingang") });
            _propList.Add(new ConfigReportItem { Group = "AO 1", Fitting = 30000, Name = ml.ml_string(218, "Analoger Ausgang 1") });
            _propList.Add(new ConfigReportItem { Group = "AO 2", Fitting = 40000, Name = ml.ml_string(219, "Analoger Ausgang 2") });
            _propList.Add(new ConfigReportItem { Group = "DO", Fitting = 50000, Name = ml.ml_string(6, "Digitale Ausgänge") });
            _propList.Add(new ConfigReportItem { Group = "Test", Fitting = 60000, Name = ml.ml_string(13, "Test") });

            // Only public instance properties are considered.
            foreach (PropertyInfo info in toFill.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                CsAttribute csa = info.GetCustomAttribute<CsAttribute>();
                CsConverterAttribute csca = info.GetCustomAttribute<CsConverterAttribute>();
                CsGroupAttribute csga = info.GetCustomAttribute<CsGroupAttribute>();
                CsEnabledAttribute csea = info.GetCustomAttribute<CsEnabledAttribute>();
                // Properties without CsAttribute get no row.
                if (csa != null)
                {
                    var r = new ConfigReportItem();
                    r.Name = csa.Comment;
                    r.Unit = csa.Unit;
                    r.PropName = info.Name;
                    r.Value = GetValue(csea, csca, csa, info, toFill);
                    // Without a CsGroupAttribute the row keeps the default group and sort key of a
                    // new ConfigReportItem, so PropList keeps it only if that default group
                    // matches one of the six.
                    if (csga != null)
                    {
                        r.Group = csga.Group;
                        // Example: group "AO 1" with sequence 7 gives 30007, which places the row
                        // after the AO 1 heading at 30000 and before the AO 2 heading at 40000, as
                        // long as the sequence stays below 10000.
                        switch (r.Group)
                        {
                            case "General":
                                r.Fitting = 10000 + csga.Sequence;
                                break;
                            case "Sensor":
                                r.Fitting = 20000 + csga.Sequence;
                                break;
                            case "AO 1":
                                r.Fitting = 30000 + csga.Sequence;
                                break;
                            case "AO 2":
                                r.Fitting = 40000 + csga.Sequence;
                                break;
                            case "DO":
                                r.Fitting = 50000 + csga.Sequence;
                                break;
                            case "Test":
                                r.Fitting = 60000 + csga.Sequence;
                                break;
                            default:
                                r.Fitting = 70000 + csga.Sequence;
                                break;
                        }
                    }
                    _propList.Add(r);
                }
            }
        }

        /// <summary>
        /// The enabled check runs first, so a disabled property yields "-" without being read or
        /// converted. An enabled property is scaled first, and the converter receives the scaled
        /// value.
        /// </summary>
        private static object GetValue(CsEnabledAttribute csea, CsConverterAttribute csca, CsAttribute csa, PropertyInfo pi, object src)
        {
            if (csea != null && !csea.IsEnabled(src))
            {
                return "-";
            }
            if (csca != null)
            {
                return csca.convert(calculate(src, pi, csa));
            }
            return calculate(src, pi, csa);
        }

        /// <summary>
        /// A factor of 0 returns the raw property value, so no division by zero happens. Otherwise
        /// int, Int16, UInt16 and byte values are divided as doubles and returned as formatted
        /// text, while uint, float and double values come back as double numbers. Types not listed
        /// are returned unchanged. For example, an int of 1234 with a factor of 10 becomes 123.4
        /// before it is formatted.
        /// </summary>
        private static object calculate(object toFill, PropertyInfo pi, CsAttribute csa)
        {
            object value = pi.GetValue(toFill, null);
            if (csa.Factor == 0)
            {
                return value;
            }
            try
            {
                if (value is int)
                {
                    value = String.Format("{0:0.0,00}", ((int)value / (double)csa.Factor));
                }
                else if (value is uint)
                {
                    value = (uint)value / (double)csa.Factor;
                }
                else if (value is Int16)
                {
                    var r =((Int16)value / (double)csa.Factor);
                    value = String.Format("{0:0.0,00}", r);
                }
                else if (value is UInt16)
                {
                    var r = (UInt16)value / (double)csa.Factor;
                    value = String.Format("{0:0.0,00}", r);
                }
                else if (value is byte)
                {
                    var r = (byte)value / (double)csa.Factor;
                    value = String.Format("{0:0.0,00}", r);
                }
                else if (value is float)
                {
                    value = (double)((float)value / csa.Factor);
                }
                else if (value is double)
                {
                    value = ((double)value / (double)csa.Factor);
                }
                else if (value is long)
                {
                    value = ((long)value / csa.Factor);
                }
            }
            catch (Exception e)
            {
                // Any exception is swallowed, and the value is returned as it stood when the
                // exception was thrown.
                string m = e.Message;
            }
            return value;
        }
    }
}
