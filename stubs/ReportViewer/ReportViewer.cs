// Stand-in for the WinForms report viewer (Microsoft.Reporting.WinForms), with the members that
// the program calls. It renders no report layout: RefreshReport shows the report's parameters as
// a caption and each data source as a table of rows, with the columns that the report definition
// (.rdlc) lists as the fields of the data set of the same name, or all public properties where the
// definition names none.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Microsoft.Reporting.WinForms
{
    public enum PageCountMode { Estimate, Actual }

    public enum ZoomMode { Percent, PageWidth, FullPage }

    public class ReportDataSource
    {
        public ReportDataSource() { }
        public ReportDataSource(string name, object value) { Name = name; Value = value; }

        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class ReportParameter
    {
        public ReportParameter() { }
        public ReportParameter(string name) { Name = name; }
        public ReportParameter(string name, string value) : this(name) { Values.Add(value); }

        public string Name { get; set; }
        public StringCollection Values { get; } = new StringCollection();
    }

    public class ReportDataSourceCollection : Collection<ReportDataSource> { }

    public class LocalReport
    {
        private string embeddedResource;
        private Assembly resourceAssembly;
        internal readonly Dictionary<string, ReportParameter> Parameters = new Dictionary<string, ReportParameter>();

        public ReportDataSourceCollection DataSources { get; } = new ReportDataSourceCollection();

        public string ReportPath { get; set; }

        /// <summary>
        /// A report definition embedded in the assembly that sets this name.
        /// </summary>
        public string ReportEmbeddedResource
        {
            get { return embeddedResource; }
            set { embeddedResource = value; resourceAssembly = Assembly.GetCallingAssembly(); }
        }

        /// <summary>
        /// Any name is stored as given; the real LocalReport checks it against the report
        /// definition and throws for a parameter the report does not declare.
        /// </summary>
        public void SetParameters(ReportParameter parameter)
        {
            Parameters[parameter.Name] = parameter;
        }

        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            foreach (ReportParameter parameter in parameters) SetParameters(parameter);
        }

        /// <summary>
        /// The field names of each data set of the report definition.
        /// </summary>
        internal Dictionary<string, List<string>> LoadDataSetFields()
        {
            Stream stream = null;
            if (!string.IsNullOrEmpty(ReportPath) && File.Exists(ReportPath))
                stream = File.OpenRead(ReportPath);
            else if (embeddedResource != null && resourceAssembly != null)
                stream = resourceAssembly.GetManifestResourceStream(embeddedResource);
            if (stream == null)
                throw new FileNotFoundException("The report definition was not found.", embeddedResource ?? ReportPath);
            using (stream)
            {
                return XDocument.Load(stream).Descendants().Where(e => e.Name.LocalName == "DataSet")
                    .ToDictionary(e => (string)e.Attribute("Name"),
                                  e => e.Descendants().Where(f => f.Name.LocalName == "DataField").Select(f => f.Value).ToList());
            }
        }
    }

    public class ReportViewer : UserControl
    {
        private readonly Label caption = new Label { Dock = DockStyle.Top, AutoSize = true, Padding = new Padding(4) };
        private readonly FlowLayoutPanel tables = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false };

        public ReportViewer()
        {
            Controls.Add(tables);
            Controls.Add(caption);
        }

        public LocalReport LocalReport { get; } = new LocalReport();
        /// <summary>
        /// These three are only stored and change nothing shown, unlike the real viewer, where they
        /// size the document map, choose how pages are counted and set the zoom.
        /// </summary>
        public int DocumentMapWidth { get; set; }
        public PageCountMode PageCountMode { get; set; }
        public ZoomMode ZoomMode { get; set; }

        /// <summary>
        /// Everything is drawn at once on the calling thread; the real viewer processes a local
        /// report in the background and reports completion by an event.
        /// </summary>
        public void RefreshReport()
        {
            Dictionary<string, List<string>> fields = LocalReport.LoadDataSetFields();
            caption.Text = string.Join(Environment.NewLine, LocalReport.Parameters.Values.Select(p => p.Name + ": " + string.Join(", ", p.Values.Cast<string>())));
            tables.Controls.Clear();
            foreach (ReportDataSource source in LocalReport.DataSources)
            {
                List<string> columns;
                fields.TryGetValue(source.Name ?? "", out columns);
                tables.Controls.Add(new Label { Text = source.Name, AutoSize = true });
                tables.Controls.Add(CreateTable(source.Value, columns));
            }
        }

        private DataGridView CreateTable(object value, List<string> columns)
        {
            var grid = new DataGridView
            {
                ReadOnly = true,
                AllowUserToAddRows = false,
                RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells,
                Width = Math.Max(ClientSize.Width - 30, 400),
                Height = 300,
            };
            IEnumerable rows = value is BindingSource binding ? binding.List : value as IEnumerable ?? new object[0];
            List<object> items = rows.Cast<object>().ToList();
            PropertyDescriptorCollection properties = items.Count > 0 ? TypeDescriptor.GetProperties(items[0]) : PropertyDescriptorCollection.Empty;
            List<PropertyDescriptor> shown = (columns != null && columns.Count > 0
                ? columns.Select(c => properties.Find(c, false)).Where(p => p != null)
                : properties.Cast<PropertyDescriptor>()).ToList();
            foreach (PropertyDescriptor property in shown)
                grid.Columns.Add(property.Name, property.DisplayName);
            foreach (object item in items)
                grid.Rows.Add(shown.Select(p => p.GetValue(item)).ToArray());
            return grid;
        }
    }
}
