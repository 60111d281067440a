/*
 * Attaches display metadata to properties: resource keys for a comment and a unit, plus factor,
 * offset, min/max limits and a decimal-place count that defaults to 3. Texts are resolved through
 * the first non-public static ResourceManager property found on CsReport. A unit key starting with
 * "!" is not a resource key. Instead it names a member of the object being shown, and that
 * member's string result is then looked up.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.Reflection;
using System.Resources;

namespace Plugin_DOPS_300.DataTypes
{
	[AttributeUsage(AttributeTargets.Property)]
	public class CsAttribute : Attribute
	{
		private string _commentResKey;
		public string Comment
		{
			get { return LookupResource(_commentResKey); }
		}
		private string _unitResKey;
		public string GetUnit(object obj)
		{
			if (_unitResKey.StartsWith("!"))
			{
				string m_key = _unitResKey.Substring(1);
				// Members are tried in this order: a field holding a Func<string>, then a string
				// property, then a parameterless string method. A field of another type, or a
				// property or method that throws, just moves on to the next try, and an exception
				// is thrown only when all three fail.
				FieldInfo field = obj.GetType().GetField(m_key, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				Func<string> delg;
				if (field != null && (delg = field.GetValue(obj) as Func<string>) != null)
					return LookupResource(delg());
				PropertyInfo prop = obj.GetType().GetProperty(m_key, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (prop != null && prop.PropertyType == typeof(string))
					try { return LookupResource((string)prop.GetValue(obj, new object[0])); }
					catch { }
				MethodInfo m = obj.GetType().GetMethod(m_key, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m != null && m.ReturnType == typeof(string))
					try { return LookupResource((string)m.Invoke(obj, new object[0])); }
					catch { }
				throw new Exception("No \"" + obj + "\"- Methode Found");
			}
			else
			{
				return Unit;
			}
		}
		public string Unit
		{
			get { return LookupResource(_unitResKey); }
		}

		private int _factor;
		private int _offset;
		public int Factor
		{
			get { return _factor; }
			set { _factor = value; }
		}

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
		private int _postDezimalPositions = 3;
		public int PostDezimalPositions
		{
			get {
				return _postDezimalPositions;
			}
			set {
				_postDezimalPositions = value;
			}
		}
		/// <param name="comment">ResourceKey</param>
		/// <param name="unit">ResourceKey or Method_Name (!)</param>
		public CsAttribute(string comment, string unit)
		{
			_unitResKey = unit;
			_commentResKey = comment;
		}
		internal static string LookupResource(string resourceKey)
		{
			foreach (PropertyInfo staticProperty in typeof(CsReport).GetProperties(BindingFlags.NonPublic | BindingFlags.Static))
			{
				if (staticProperty.PropertyType == typeof(System.Resources.ResourceManager))
				{
					ResourceManager rm = (ResourceManager)staticProperty.GetValue(null, null);
					// ResourceManager.GetString returns null for a key it does not have. The key
					// itself comes back only when CsReport has no ResourceManager property.
					return rm.GetString(resourceKey);
				}
			}
			return resourceKey;
		}
	}
}
