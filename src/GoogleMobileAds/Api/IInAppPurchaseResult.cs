/*
 * A purchase result exposes its product id and a call to finish the purchase.
 */
using UnityEngine;

namespace  GoogleMobileAds.Api
{
	public interface IInAppPurchaseResult
	{
		void FinishPurchase ();

		string ProductId {
			get;
		}
	}
}
