// Stand-in for the engine's store package (UnityEngine.Purchasing): a billing service, which is not
// rebuilt. Initialize answers OnInitialized with one product for each AddProduct; a purchase is
// always answered unpaid (OnPurchaseFailed). Only a test's own call to AnswerNextPurchasePaid makes
// the next purchase answer paid, through ProcessPurchase.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable }
	public enum PurchaseProcessingResult { Complete }
	public enum PurchaseFailureReason { PaymentDeclined }
	public enum InitializationFailureReason { PurchasingUnavailable }

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IExtensionProvider { }
	public interface IPurchasingModule { }

	public class ProductDefinition
	{
		public string id, storeSpecificId;
		public ProductType type;
	}

	public class Product
	{
		public ProductDefinition definition;
		public bool availableToPurchase = true;
	}

	public class ProductCollection
	{
		internal List<Product> all = new List<Product>();
		public Product WithID(string id) { return all.FirstOrDefault(p => p.definition.id == id); }
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct;
	}

	public class StandardPurchasingModule : IPurchasingModule
	{
		public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
	}

	public class ConfigurationBuilder
	{
		internal List<ProductDefinition> definitions = new List<ProductDefinition>();
		public static ConfigurationBuilder Instance(IPurchasingModule module) { return new ConfigurationBuilder(); }
		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			definitions.Add(new ProductDefinition { id = id, storeSpecificId = id, type = type });
			return this;
		}
	}

	public static class UnityPurchasing
	{
		internal static bool answer_next_paid;

		/// <summary>For a test only: the next purchase is answered paid. Nothing else may call it.</summary>
		public static void AnswerNextPurchasePaid() { answer_next_paid = true; }

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			StoreController controller = new StoreController { listener = listener };
			foreach (ProductDefinition d in builder.definitions) controller.products.all.Add(new Product { definition = d });
			// OnInitialized is called at once, inside Initialize, and OnInitializeFailed never;
			// Unity's purchasing answers later, asynchronously, and reports a failure when no
			// store can be reached.
			listener.OnInitialized(controller, new ExtensionProvider());
		}

		class ExtensionProvider : IExtensionProvider { }

		class StoreController : IStoreController
		{
			internal IStoreListener listener;
			public ProductCollection products { get; } = new ProductCollection();
			public void InitiatePurchase(Product product)
			{
				bool paid = answer_next_paid;
				answer_next_paid = false;
				// The returned PurchaseProcessingResult is dropped here; in Unity, Pending keeps
				// the purchase open until it is confirmed.
				if (paid) listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
				else listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
			}
		}
	}
}
