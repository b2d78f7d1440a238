/*
 * Singleton bridge to UM_InAppPurchaseManager. Awake subscribes to the billing-connect event and
 * initializes the store. PurchaseItem and RestorePuchases subscribe a handler, start the store
 * flow, and that handler unsubscribes itself and runs onSuccess or onFail, or onRestoreSuccess or
 * onRestoreFail. Callers fill those delegate lists before starting a flow.
 */
using UnityEngine;
using System.Collections.Generic;

public class MnPurchase : Singleton<MnPurchase>
{
	public List<EventDelegate> onSuccess = new List<EventDelegate>();
	public List<EventDelegate> onFail = new List<EventDelegate>();
	
	public List<EventDelegate> onRestoreSuccess = new List<EventDelegate>();
	public List<EventDelegate> onRestoreFail = new List<EventDelegate>();

	public static bool isAmazon = false;
		
	void Awake()
	{
		base.Awake();
		Setup();
	}
	
	void Setup()
	{
		UM_InAppPurchaseManager.OnBillingConnectFinishedAction += OnBillingConnectFinishedAction;
		UM_InAppPurchaseManager.instance.Init();
	}
	
	void OnBillingConnectFinishedAction(UM_BillingConnectionResult result)
	{
		UM_InAppPurchaseManager.OnBillingConnectFinishedAction -= OnBillingConnectFinishedAction;
		
		if(result.isSuccess)
		{
			MnDebug.Log("OnBillingConnectFinishedAction True");
		}
		else
		{
			MnDebug.Log("OnBillingConnectFinishedAction False");
		}
	}
	
	public void PurchaseItem(string product)
	{
		// When billing is not yet initialized, nothing is bought on this call; Setup runs again
		// and the purchase has to be requested anew.
		if(UM_InAppPurchaseManager.instance.IsInited)
		{
			MnDebug.Log("PurchaseItem: " + product);
			UM_InAppPurchaseManager.OnPurchaseFlowFinishedAction += OnPurchaseFlowFinishedAction;
			UM_InAppPurchaseManager.instance.Purchase(product);
		}
		
		else
		{
			MnDebug.Log("Init");
			Setup();
		}
	}
	
	void OnPurchaseFlowFinishedAction(UM_PurchaseResult result)
	{
		// Removing the handler on completion lets the next PurchaseItem add it again without it
		// running twice.
		UM_InAppPurchaseManager.OnPurchaseFlowFinishedAction -= OnPurchaseFlowFinishedAction;
			
		if(result.isSuccess)
		{
			EventDelegate.Execute(onSuccess);
		}
		
		else
		{
			EventDelegate.Execute(onFail);
		}
		
		MnDebug.Log("Product " + result.product.id + result.isSuccess);
	}

	public void RestorePuchases()
 	{
		UM_InAppPurchaseManager.OnPurchasesRestoreFinishedAction += OnPurchasesRestoreFinishedAction;
		UM_InAppPurchaseManager.instance.RestorePurchases();
	}
	
	
	void OnPurchasesRestoreFinishedAction (UM_BaseResult result) 
	{
		UM_InAppPurchaseManager.OnPurchasesRestoreFinishedAction -= OnPurchasesRestoreFinishedAction;

		if(result.IsSucceeded) 
		{
			EventDelegate.Execute(onRestoreSuccess);
		}
			
		else
		{
			EventDelegate.Execute(onRestoreFail);
		}
	}
}
