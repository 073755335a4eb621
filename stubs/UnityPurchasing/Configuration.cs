// Stand-in for Unity IAP (UnityEngine.Purchasing): the product configuration handed to UnityPurchasing.Initialize.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable,
    }

    public static class GooglePlay
    {
        public const string Name = "GooglePlay";
    }

    public class StandardPurchasingModule
    {
        static readonly StandardPurchasingModule instance = new StandardPurchasingModule();

        public static StandardPurchasingModule Instance()
        {
            return instance;
        }
    }

    // A product's id in each store, keyed by store name.
    public class IDs : IEnumerable
    {
        readonly Dictionary<string, string> storeIds = new Dictionary<string, string>();

        public void Add(string id, params string[] stores)
        {
            foreach (string store in stores)
            {
                storeIds[store] = id;
            }
        }

        internal string Get(string store)
        {
            string id;
            return storeIds.TryGetValue(store, out id) ? id : null;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return storeIds.GetEnumerator();
        }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

        ConfigurationBuilder()
        {
        }

        /// <summary>
        /// The module argument is ignored, and each call gives a new, empty builder.
        /// </summary>
        public static ConfigurationBuilder Instance(StandardPurchasingModule module)
        {
            return new ConfigurationBuilder();
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            string storeId = storeIDs != null ? storeIDs.Get(StandInStore.Name) : null;
            products.RemoveAll(p => p.id == id);
            products.Add(new ProductDefinition(id, storeId ?? id));
            return this;
        }
    }
}
