/*
 * Exception for serial-port failures that carries an EnumPortException code and turns it into a
 * localized message.
 */
using MultiLang;
using System;
using System.Collections.Generic;

namespace Plugin_DOPS_300.Exceptions
{
	public class ComPortException : Exception
	{
		private EnumPortException _errorCode;
		public EnumPortException ErrorCode
		{
			get { return _errorCode; }
			set { _errorCode = value; }
		}
		/// <summary>
		/// Static because it runs in the base constructor call, before the instance exists. The
		/// lookup table is rebuilt on each call.
		/// </summary>
		private static string getErrorMsg(EnumPortException errorCode)
		{
            Dictionary<EnumPortException, string> testData = new Dictionary<EnumPortException, string>();
			testData[EnumPortException.CPE_OK] = ml.ml_string(547, "Kein Fehler aufgetreten"); 
			testData[EnumPortException.CPE_OFFLINE] = ml.ml_string(343, "Monitor ist offline!"); 
			testData[EnumPortException.CPE_DISABLED] = ml.ml_string(548, "Port ist disabled"); 
            testData[EnumPortException.CPE_CANT_OPEN] = ml.ml_string(549, "Port kann nicht geöffnet werden");

            if (testData.ContainsKey(errorCode))
            {
                return testData[errorCode];
            }
            else
            {
                // Codes outside the four mapped ones get a generic text with the code's enum name
                // or number filled in.
                return String.Format(ml.ml_string(551,"Unbekannter Fehler({0})"), errorCode);
            }
		}
		public ComPortException(EnumPortException errorCode)
			: base(getErrorMsg(errorCode))
		{
			_errorCode = errorCode;
		}
	}
}
