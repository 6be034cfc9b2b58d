// Screens and objects of the shop: its tabs, upgrades, stadiums, coin packs, free coins, rating and the daily bonus.
using UnityEngine;

public static class ShopScene
{
	public static void Create()
	{
	}
}
