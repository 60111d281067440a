/*
 * Reflection helpers that find attributes of a given type on a member, including inherited ones,
 * and either return those attributes or pass them through a selector function. GetAttributeValue
 * and GetAttributeValues build on the lookup so that callers can read one attribute field with a
 * fallback, or collect a field from every matching attribute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Plugin_DOPS_300.DataTypes
{
    public static class MemberInfoExtension
    {
        /// <summary>
        /// Returns the fallback when the attribute is absent; the fallback is the default of the
        /// return type unless one is given. Otherwise it returns the selector applied to the found
        /// attribute.
        /// </summary>
        public static Treturn GetAttributeValue<Tattr, Treturn>(this MemberInfo me, Func<Tattr, Treturn> f, Treturn fallback = default(Treturn)) where Tattr : Attribute
        {
            Tattr attribute = me.GetCustomAttribute<Tattr>();
            if (attribute != null)
            {
                return f(attribute);
            }
            return fallback;
        }

        public static List<Treturn> GetAttributeValues<Tattr, Treturn>(this MemberInfo me, Func<Tattr, Treturn> f) where Tattr : Attribute
        {
            IEnumerable<Tattr> attributes = me.GetCustomAttributes<Tattr>();
            if (attributes != null)
            {
                return attributes.Select(x => f(x)).ToList();
            }
            return new List<Treturn>();
        }

        /// <summary>
        /// Collects every attribute assignable to Tattr, searching inherited ones too, in the order
        /// reflection reports them. It returns an empty list when none match.
        /// </summary>
        public static IEnumerable<Tattr> GetCustomAttributes<Tattr>(this MemberInfo me) where Tattr : Attribute
        {
            List<Tattr> alist = new List<Tattr>();
            foreach (var attr in me.GetCustomAttributes(true))
            {
                if (attr is Tattr)
                {
                    alist.Add((Tattr)attr);
                }
            }
            return alist;
        }

        /// <summary>
        /// Returns the first attribute assignable to Tattr, searching inherited ones too, or null
        /// when none matches.
        /// </summary>
        public static Tattr GetCustomAttribute<Tattr>(this MemberInfo me) where Tattr : Attribute
        {
            foreach (var attr in me.GetCustomAttributes(true))
            {
                if (attr is Tattr)
                {
                    return (Tattr)attr;
                }
            }
            return null;
        }
    }
}
