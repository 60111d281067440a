using System;

namespace Plugin_DOPS_300.DataTypes
{
    ///<summary>
    /// Identifiziert Messwerte in diesem Datenobjekt.
    /// Über diese Attribute können automatisch Listen für Graphen, aktuelle Messwerte usw. erstellt werdem.
    ///</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class UnitAttribute : Attribute
    {
        /// <summary>
        /// Without an explicit unit the field counts as a Definition value.
        /// </summary>
        private Unit unit = Unit.Definition;

        ///<summary>
        /// Messeinheit, kann z.B. für Umrechnungen genutzt werden
        ///</summary>
        public Unit Unit
        {
            get { return unit; }
            set { unit = value; }
        }

        /// <summary>
        /// A default of 1 leaves the raw value unscaled.
        /// </summary>
        private ushort factor = 1;

        ///<summary>
        /// Ein Faktor, der kommunikationsbedingt mit einem Messwert verrechnet werden muss, um einen
        /// physikalischen Wert  (z.B. Werte kleiner 1) zu erhalten
        ///</summary>
        public ushort Factor
        {
            get { return factor; }
            set { factor = value; }
        }

        ///<summary>
        /// Messeinheit, kann z.B. für Umrechnungen genutzt werden
        ///</summary>
        public UnitAttribute(Unit unit)
        {
            this.unit = unit;
        }

        ///<summary>
        /// Messeinheit, kann z.B. für Umrechnungen genutzt werden
        ///</summary>
        public UnitAttribute(Unit unit, ushort factor)
        {
            this.unit = unit;
            this.factor = factor;
        }

        /// <summary>
        /// By default the range is 0 to 65535, the full span of an unsigned 16-bit value.
        /// </summary>
        private int minValue = 0;
        
        /// <summary>
        /// minimum value of the variable which is defined by the e.Serie 
        /// </summary>
        public int MinValue
        {
          get { return minValue; }
          set { minValue = value; }
        }

        private int maxValue = 65535;

        /// <summary>
        /// maximum value of the variable which is defined by the e.Serie 
        /// </summary>
        public int MaxValue
        {
            get { return maxValue; }
            set { maxValue = value; }
        }

        ///<summary>
        /// Messeinheit, kann z.B. für Umrechnungen genutzt werden
        ///</summary>
        public UnitAttribute(Unit unit, int min, int max)
        {
            this.unit = unit;
            this.factor = 1;
            this.minValue = min;
            this.maxValue = max;
        }

        ///<summary>
        /// Messeinheit, kann z.B. für Umrechnungen genutzt werden
        ///</summary>
        public UnitAttribute(Unit unit, ushort factor, int min, int max)
        {
            this.unit = unit;
            this.factor = factor;
            this.minValue = min;
            this.maxValue = max;
        }
    }
}
