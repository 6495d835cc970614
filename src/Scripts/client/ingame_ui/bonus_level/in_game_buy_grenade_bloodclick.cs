/*
 * Lets the player pick one of several grenade or blood-box packages, showing its price on the
 * button and opening a gold message box on purchase. Awake wires each item's click to CheckItem
 * and preselects the first; BuyClick prices the selection by its position in items.
 */
using UnityEngine;

public class InGameBuyGrenadeBloodClick : MonoBehaviour {
	
	public ShopMenuItemPackage[] items ;
	public ShopMenuItemAbs currentItem ;
	
	public UILabel buttonPrice ;
	
	void Awake()
	{
		for(int i=0,count = items.Length ;i<count;i++)
        {
			items[i].ReleaseCheck();
			items[i].clickDelegate = CheckItem;
        }
		CheckItem (items[0]);
	}
	
	public static int savedBuyIndex = 0 ;
	
	// Use this for initialization
	void Start () {
	
	}
	public void BackClick()
	{
		SingletonMonoBehaviour<InGameRoot>.instance.inGameUI.inGameBuyGrenadeBlood.Hide() ;
		SingletonMonoBehaviour<InGameRoot>.instance.levelManager.DoResume();
	}
	
	/// <summary>
	/// Clicking the already selected item does nothing; otherwise the old check is released before
	/// the new one is set.
	/// </summary>
	private void CheckItem(ShopMenuItemAbs item)
	{
		if(item == currentItem)
		{
			return ;
		}
		
		if(currentItem != null)
		{
			currentItem.ReleaseCheck();
		}
		currentItem = item ;
		item.SetCheck();
		
		
		switch(currentItem.type)
		{
		case ShopItemType.BLOODBOX1:
			buttonPrice.text = "3G" ;
			break ;
		case ShopItemType.BLOODBOX2:
			buttonPrice.text = "14G" ;
			break ;
		case ShopItemType.GRENADE1:
			buttonPrice.text = "4G" ;
			break ;	
		case ShopItemType.GRENADE2:
			buttonPrice.text = "18G" ;
			break ;		
		}
	}
	
	private void BuyClick()
	{
		int index = 0 ;
		for(int i=0,count = items.Length ;i<count;i++)
        {
			if(items[i] == currentItem)
			{
				index = i ;
				break ;
			}
		}
		
		int priceGold = 0 ;
		// Price follows the selection's index, which stays 0 if currentItem is not in items; for
		// example items[2] costs 18 gold.
		switch(index)
		{
		case 0:
			priceGold = 4 ;
			break ;
			
		case 1:
			priceGold = 3 ;
			break ;
		case 2:
			priceGold = 18 ;
			break ;
		case 3:
			priceGold = 14 ;
			break ;
		}
		if(Profile.gold < priceGold)
		{
			 MessageBox.INSTANCE.Show(122,MessageBox.TYPE_GOLD,priceGold,-1);			
		}
		else
		{
			MessageBox.INSTANCE.Show(14,MessageBox.TYPE_GOLD,priceGold,index);	
			savedBuyIndex = index ;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
