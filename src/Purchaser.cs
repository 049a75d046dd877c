using UnityEngine;
using System;
using UnityEngine.Purchasing;

// Deriving the Purchaser class from IStoreListener enables it to receive messages from Unity Purchasing.
public class Purchaser : MonoBehaviour, IStoreListener
{
    [HideInInspector]
    public static Purchaser Instance;

    public gui_button2 ShowButton, HideButton;
    public GameObject Window;
    public GameObject PlayerInput, MobileInput, CarInput;
    public GameObject Minimap;
    public gui_button2[] BuyButtons;
    GameObject currentInput;

    /// <summary>
    /// Static so a later instance's Start sees an existing connection and skips
    /// InitializePurchasing.
    /// </summary>
    private static IStoreController m_StoreController;          // The Unity Purchasing system.
    private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

    /// <summary>
    /// These identifiers must match the products configured in the store and are compared
    /// ordinally, so case matters. The number is the thousands granted, e.g. "money25" adds 25000.
    /// </summary>
    public static string product_10k_money = "money10";
    public static string product_25k_money = "money25";
    public static string product_50k_money = "money50";
    public static string product_100k_money = "money100";
    public static string product_1000k_money = "money1000";

    public void ShowShop()
    {
        // Time-scaled gameplay freezes while the shop is open, but Update still runs, so the shop
        // buttons keep responding.
        Time.timeScale = 0.0f;
        // Capture which input was live before anything is deactivated; read after
        // SetActive(false), activeInHierarchy would be false and the player input would always be
        // chosen.
        if (CarInput.activeInHierarchy)
            currentInput = CarInput;
        else
            currentInput = PlayerInput;

        Minimap.SetActive(false);
        CarInput.SetActive(false);
        PlayerInput.SetActive(false);
        Window.SetActive(true);
        // Clearing both flags stops Update from calling ShowShop or HideShop again from the same
        // press.
        ShowButton.down_pressed = false;
        HideButton.down_pressed = false;
        MobileInput.SetActive(false);
    }

    public void HideShop()
    {
        Time.timeScale = 1.0f;
        Minimap.SetActive(true);
        MobileInput.SetActive(true);
        // Relies on ShowShop having set currentInput first; it is cleared here, so each HideShop
        // needs a ShowShop before it.
        currentInput.SetActive(true);
        currentInput = null;
        Window.SetActive(false);
        ShowButton.down_pressed = false;
        HideButton.down_pressed = false;
    }

    void Awake()
    {
        // Set in Awake so other scripts can reach it from their Start; the last instance to wake
        // becomes Instance.
        Instance = this;
    }

    void Start()
    {
        // If we haven't set up the Unity Purchasing reference
        if (m_StoreController == null)
        {
            // Begin to configure our connection to Purchasing
            InitializePurchasing();
        }
    }

    public void Update()
    {
        if (ShowButton.down_pressed)
            ShowShop();
        if (HideButton.down_pressed)
            HideShop();

        // BuyButtons needs at least five entries, in the order 10k, 25k, 50k, 100k, 1000k.
        if (BuyButtons[0].down_pressed)
            Buy10k();

        if (BuyButtons[1].down_pressed)
            Buy25k();

        if (BuyButtons[2].down_pressed)
            Buy50k();

        if (BuyButtons[3].down_pressed)
            Buy100k();

        if (BuyButtons[4].down_pressed)
            Buy1000k();
    }

    public void InitializePurchasing()
    {
        // If we have already connected to Purchasing ...
        if (IsInitialized())
        {
            // ... we are done here.
            return;
        }

        // Create a builder, first passing in a suite of Unity provided stores.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        // Add a product to sell / restore by way of its identifier, associating the general identifier
        // with its store-specific identifiers.    
        builder.AddProduct(product_10k_money, ProductType.Consumable);
        builder.AddProduct(product_25k_money, ProductType.Consumable);
        builder.AddProduct(product_50k_money, ProductType.Consumable);
        builder.AddProduct(product_100k_money, ProductType.Consumable);
        builder.AddProduct(product_1000k_money, ProductType.Consumable);
        // Kick off the remainder of the set-up with an asynchrounous call, passing the configuration 
        // and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }


    /// <summary>
    /// OnInitialized sets both references together; until it runs, every buy attempt only logs a
    /// failure.
    /// </summary>
    private bool IsInitialized()
    {
        // Only say we are initialized if both the Purchasing references are set.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }


    public void Buy10k()
    {
        // Buy the consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(product_10k_money);
    }

    public void Buy25k()
    {
        BuyProductID(product_25k_money);
    }

    public void Buy50k()
    {
        BuyProductID(product_50k_money);
    }

    public void Buy100k()
    {
        BuyProductID(product_100k_money);
    }

    public void Buy1000k()
    {
        BuyProductID(product_1000k_money);
    }
    void BuyProductID(string productId)
    {
        // If Purchasing has been initialized ...
        if (IsInitialized())
        {
            // ... look up the Product reference with the general product identifier and the Purchasing 
            // system's products collection.
            Product product = m_StoreController.products.WithID(productId);

            // If the look up found a product for this device's store and that product is ready to be sold ... 
            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                // ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed 
                // asynchronously.
                m_StoreController.InitiatePurchase(product);
            }
            // Otherwise ...
            else
            {
                // ... report the product look-up failure situation  
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        // Otherwise ...
        else
        {
            // ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or 
            // retrying initiailization.
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }

    // --- IStoreListener

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Purchasing has succeeded initializing. Collect our Purchasing references.

        // Overall Purchasing system, configured with products for this application.
        m_StoreController = controller;
        // Store specific subsystem, for accessing device-specific store features.
        m_StoreExtensionProvider = extensions;
    }


    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }


    /// <summary>
    /// An identifier matching none of the five grants nothing but is still reported Complete.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // A consumable product has been purchased by this user.
        if (string.Equals(args.purchasedProduct.definition.id, product_10k_money, StringComparison.Ordinal))
        {
            // Needs a scene object named "Game" with a MoneyAdd method. The amount is the
            // product's thousands times 1000, e.g. 10 becomes 10000.
            GameObject.Find("Game").SendMessage("MoneyAdd", 10000);
        }
        else if (string.Equals(args.purchasedProduct.definition.id, product_25k_money, StringComparison.Ordinal))
        {
                        GameObject.Find("Game").SendMessage("MoneyAdd", 25000);
        }
        else if (string.Equals(args.purchasedProduct.definition.id, product_50k_money, StringComparison.Ordinal))
        {
                        GameObject.Find("Game").SendMessage("MoneyAdd", 50000);
        }
        else if (string.Equals(args.purchasedProduct.definition.id, product_100k_money, StringComparison.Ordinal))
        {
                        GameObject.Find("Game").SendMessage("MoneyAdd", 100000);
        }
        else if (string.Equals(args.purchasedProduct.definition.id, product_1000k_money, StringComparison.Ordinal))
        {
                        GameObject.Find("Game").SendMessage("MoneyAdd", 1000000);
        }
        // Return a flag indicating whether this product has completely been received, or if the application needs 
        // to be reminded of this purchase at next app launch. Use PurchaseProcessingResult.Pending when still 
        // saving purchased products to the cloud, and when that save is delayed. 
        return PurchaseProcessingResult.Complete;
    }


    /// <summary>
    /// Logs the store-specific identifier, which can differ from the general identifiers above.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
        // this reason with the user to guide their troubleshooting actions.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }
}
