// Stands in for Unity IAP (UnityEngine.Purchasing). A billing stand-in: the store starts with the
// products it is given (OnInitialized on the next frame), and every purchase ends unpaid in
// OnPurchaseFailed on the next frame; no product is ever bought and no receipt is made.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable }

	public enum InitializationFailureReason { }

	// The value is the code the game's failure popup shows (5: payment not approved).
	public enum PurchaseFailureReason { PaymentDeclined = 5 }

	public enum PurchaseProcessingResult { Complete }

	public interface IExtensionProvider { }

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args);
		void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
	}

	public class StandardPurchasingModule
	{
		public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
	}

	// Store-specific ids of one product, by store name.
	public class IDs : IEnumerable
	{
		internal Dictionary<string, string> mIds = new Dictionary<string, string>();

		public void Add(string id, params string[] stores)
		{
			foreach (string store in stores) mIds[store] = id;
		}

		public IEnumerator GetEnumerator() { return mIds.GetEnumerator(); }
	}

	public class ProductDefinition
	{
		public string id;
		public string storeSpecificId;
		public ProductType type;

		public ProductDefinition(string id, string storeSpecificId, ProductType type)
		{
			this.id = id;
			this.storeSpecificId = storeSpecificId;
			this.type = type;
		}
	}

	public class Product
	{
		public ProductDefinition definition;
		public bool availableToPurchase = true;
		public string receipt;

		public Product(ProductDefinition definition, string receipt)
		{
			this.definition = definition;
			this.receipt = receipt;
		}
	}

	public class ProductCollection
	{
		internal List<Product> mProducts = new List<Product>();

		public Product WithID(string id) { return mProducts.Find(p => p.definition.id == id); }
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct;

		public PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }
	}

	public class ConfigurationBuilder
	{
		internal List<ProductDefinition> mProducts = new List<ProductDefinition>();

		public static ConfigurationBuilder Instance(StandardPurchasingModule module) { return new ConfigurationBuilder(); }

		public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
		{
			string storeId;
			if (!storeIDs.mIds.TryGetValue("GooglePlay", out storeId)) storeId = id;
			mProducts.Add(new ProductDefinition(id, storeId, type));
			return this;
		}
	}

	public static class UnityPurchasing
	{
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			StoreController store = new StoreController();
			store.mListener = listener;
			foreach (ProductDefinition d in builder.mProducts) store.products.mProducts.Add(new Product(d, null));
			store.Clock();
		}
	}

	// The store: answers on the next frame, as a real store answers later. It is not an engine object
	// and outlives them; a frame clock object drives it and is made again if it is gone.
	public class StoreController : IStoreController, IExtensionProvider
	{
		internal IStoreListener mListener;
		bool mInitialized;
		List<Product> mPending = new List<Product>();
		StoreClock mClock;

		public ProductCollection products { get; } = new ProductCollection();

		public void InitiatePurchase(Product product)
		{
			mPending.Add(product);
			Clock();
		}

		internal void Clock()
		{
			if (mClock != null) return;
			GameObject go = new GameObject("UnityPurchasing");
			Object.DontDestroyOnLoad(go);
			mClock = go.AddComponent<StoreClock>();
			mClock.mStore = this;
		}

		internal void Tick()
		{
			if (!mInitialized)
			{
				mInitialized = true;
				mListener.OnInitialized(this, this);
			}
			Product[] pending = mPending.ToArray();
			mPending.Clear();
			foreach (Product p in pending) mListener.OnPurchaseFailed(p, PurchaseFailureReason.PaymentDeclined);
		}
	}

	public class StoreClock : MonoBehaviour
	{
		internal StoreController mStore;

		void Update() { mStore.Tick(); }
	}
}
