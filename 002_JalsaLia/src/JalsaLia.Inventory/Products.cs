using System.Drawing;

namespace JalsaLia.Inventory
{
    /// <summary>
    /// A product as shown in the rack: its name, picture and sub-type.
    /// </summary>
    public class ProductType
    {
        public string ProductName { get; set; }
        public Image Image { get; set; }
        public byte SubType { get; set; }
    }

    public static class ProductList
    {
        public static string GetModuleName(M6Modules type)
        {
            switch (type)
            {
                case M6Modules.Dummy_Modul: return "Blindplatte";
                case M6Modules.DOPS: return "DOPS";
                default: return type.ToString();
            }
        }

        /// <summary>
        /// A new product each call, so changing one key's product leaves the others alone.
        /// </summary>
        public static ProductType GetProduct(M6Modules type, byte subType, bool profibus)
        {
            return new ProductType
            {
                ProductName = GetModuleName(type) + (profibus ? " DP" : ""),
                SubType = subType,
            };
        }
    }
}
