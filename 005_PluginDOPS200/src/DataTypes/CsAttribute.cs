using System;
using System.Text;
using System.Reflection;
using Microsoft.Reporting.WinForms;
using System.Resources;

namespace Plugin_DOPS_300.DataTypes
{
    [AttributeUsage(AttributeTargets.Property)]
    public class CsEnabledAttribute : Attribute
    {
        private String _fctName;
        public String FctName
        {
            get { return _fctName; }
            set { _fctName = value; }
        }

        /// <summary>
        /// Looks first for a Func&lt;bool&gt; field with the given name, then for a parameterless
        /// bool method. It throws if neither yields a value, including when the method itself
        /// throws.
        /// </summary>
        public bool IsEnabled(Object obj)
        {
            // Find a field first.
            FieldInfo predicateField = obj.GetType().GetField(FctName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (predicateField != null)
            {
                var delFct = predicateField.GetValue(obj) as Func<bool>;
                if (delFct != null)
                {
                    return delFct();
                }
            }

            // Methode statt Lamdafunktion
            MethodInfo methodField = obj.GetType().GetMethod(FctName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (methodField != null && methodField.ReturnType == typeof(bool))
            {
                try
                {
                    return (bool)methodField.Invoke(obj, new object[0]);
                }
                catch
                {
                }
            }

            // The message shows the object, not the missing member name.
            throw new Exception("No \"" + obj + "\"- Methode Found");
        }

        public CsEnabledAttribute(String fctName)
        {
            this._fctName = fctName;
        }
    }

    /// <summary>
    /// Orders report properties into groups. Sequence gives the position within a group.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class CsGroupAttribute : Attribute
    {
        private String _group;
        private String _subGroup;
        private int _sequence;

        public CsGroupAttribute(String group, int sequence)
        {
            _group = group;
            _sequence = sequence;
        }

        public String Group
        {
            get { return _group; }
            set { _group = value; }
        }

        public string SubGroup
        {
            get { return _subGroup; }
            set { _subGroup = value; }
        }

        public int Sequence
        {
            get { return _sequence; }
            set { _sequence = value; }
        }
    }

#if !PLUGIN_DOPS_300 // 006 holds CsAttribute
    /// <summary>
    /// Conversion-System Attribute to Template
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class CsAttribute : Attribute
    {
        private String _commentResKey;
        public String Comment
        {
            get { return LookupResource(_commentResKey); }
        }
        private String _unitResKey;
        public String Unit
        {
            get { return LookupResource(_unitResKey); }
        }
        private int _factor;
        public int Factor
        {
            get { return _factor; }
            set { _factor = value; }
        }
        private int _offset;
        public int Offset
        {
            get { return _offset; }
            set { _offset = value; }
        }
        private double _minValue;
        public double MinValue
        {
            get { return _minValue; }
            set { _minValue = value; }
        }
        private double _maxValue;
        public double MaxValue
        {
            get { return _maxValue; }
            set { _maxValue = value; }
        }

        /// <summary>
        /// Three decimal places unless the attribute sets otherwise.
        /// </summary>
        private int _postDezimalPositions = 3;
        public int PostDezimalPositions
        {
            get { return _postDezimalPositions; }
            set { _postDezimalPositions = value; }
        }

        /// <summary>
        /// Both arguments are resource keys, resolved on every read of Comment and Unit.
        /// </summary>
        public CsAttribute(string comment, string unit)
        {
            this._unitResKey = unit;
            this._commentResKey = comment;
        }

        /// <summary>
        /// Uses the first static non-public ResourceManager property of CsReport. If there is none,
        /// the key itself is returned as the text.
        /// </summary>
        internal static String LookupResource(String resourceKey)
        {
            foreach (var staticProperty in typeof(CsReport).GetProperties(BindingFlags.NonPublic | BindingFlags.Static))
            {
                if (staticProperty.PropertyType == typeof(ResourceManager))
                {
                    var resourceManager = (ResourceManager)staticProperty.GetValue(null, null);
                    // Returns null, not the key, when the resource manager lacks the key.
                    return resourceManager.GetString(resourceKey);
                }
            }
            return resourceKey;
        }
    }
#endif
}
