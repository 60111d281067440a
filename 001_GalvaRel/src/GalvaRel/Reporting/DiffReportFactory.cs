using System;
using System.Collections.Generic;
using System.Linq;
using CS_BaseInterface.Reporting;

namespace GalvaRel.Reporting
{
    /// <summary>
    /// Lines up the configuration report data of two or three monitors: one row a value, with the
    /// first monitor's value in Value, the second's in Value2, the third's in Value3, and Diff -1
    /// where they differ.
    /// </summary>
    public static class DiffReportFactory
    {
        public static List<DiffReportObject> CreateDiffReportData(IEnumerable<ConfigReportItem>[] configs)
        {
            var rows = new Dictionary<string, DiffReportObject>();
            for (int i = 0; i < configs.Length; i++)
            {
                foreach (ConfigReportItem item in configs[i])
                {
                    string rowKey = item.Group + "|" + (item.PropName ?? item.Name);
                    DiffReportObject row;
                    if (!rows.TryGetValue(rowKey, out row))
                    {
                        row = new DiffReportObject { Group = item.Group, Fitting = item.Fitting, Name = item.Name, PropName = item.PropName, Unit = item.Unit };
                        rows.Add(rowKey, row);
                    }
                    if (i == 0) row.Value = item.Value;
                    else if (i == 1) row.Value2 = item.Value;
                    else if (i == 2) row.Value3 = item.Value;
                }
            }
            foreach (DiffReportObject row in rows.Values)
            {
                if (configs.Length > 1) row.compareTwo();
                if (configs.Length > 2) row.compareThree();
            }
            return rows.Values.OrderBy(r => r.Fitting).ToList();
        }
    }
}
