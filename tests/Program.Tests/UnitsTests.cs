// The unit, inventory, item box, shop, atelier, build and item use scenes of the host, opened as the
// town's menus open them (RestorModalGoScene) after a new game, and their jobs clicked through.
using System;
using System.IO;
using System.Linq;
using CoreSystem;
using DataSet;
using FunctionSets;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Program.Tests
{
	public class UnitsTests
	{
		/// A new game, then the scene opened as the town's menu opens it; runs until its control is open.
		static StringWriter Log;

		static void Open(string scene)
		{
			UnityEngine.Debug.Output = Log = new StringWriter();
			UserDataSet.Save = null;
			GameDataSaveSet.SetInstance(null);
			Host.Player.Start("DataScene");
			FunctionSet.Instance.gamestart.OnGameStart(new FunctionSets.GameStartEvents.GameSettingData { difficulty = 1 });
			UserDataSet.Save.OnGameStart();
			CoreModalControl.Instance.RestorModalGoScene(scene);
			Engine.Run(120);
		}

		static void Clean()
		{
			Assert.True(Engine.Exceptions.Count == 0, string.Join("\n", Engine.Exceptions.Take(1)));
		}

		static string Text(string path)
		{
			return GameObject.Find(path + "/m_TextTarget2").GetComponent<TMPro.TMP_Text>().text;
		}

		static string Click(string path)
		{
			var w = new StringWriter();
			Host.Player.Command("click " + path, w);
			Engine.Run(10);
			return w.ToString();
		}

		static void Dump(string label)
		{
			Console.WriteLine("=== " + label + " exceptions " + Engine.Exceptions.Count);
			foreach (var e in Engine.Exceptions.Take(2)) Console.WriteLine(e.ToString().Split('\n').Take(8).Aggregate((a, b) => a + "\n" + b));
			Engine.Exceptions.Clear();
		}

		[Fact]
		public void ShopRefusesABuyBeyondTheGoldBuysWithEnoughAndSells()
		{
			Open("ShopScene");
			var shop = GameObject.Find("ShopCanvas").GetComponent<ShopScene.ShopControl>();
			UserDataSet s = UserDataSet.Save;
			Assert.Equal(500, s.gameData.resource[0]);
			Assert.Equal("エスケイプ・スモーク", Text("ShopCanvas/MainCanvas/Window/item0/itemList/List/Block0/panel/name"));

			// two at 500 each: the total is 1000, more than the gold, and nothing is bought
			Click("ShopCanvas/MainCanvas/Window/item0/itemList/List/Block0");
			Click("ShopCanvas/MainCanvas/Window/count/Up");
			Assert.Equal(1000, shop.totalcosts[0].totalprice);
			Click("ShopCanvas/MainCanvas/Window/Buy");
			Assert.Equal(500, s.gameData.resource[0]);
			Assert.Equal(0, s.itemData.GetItem("it0044").number);

			// one is paid for and goes into the box
			Click("ShopCanvas/MainCanvas/Window/count/Down");
			Assert.Equal(500, shop.totalcosts[0].totalprice);
			Click("ShopCanvas/MainCanvas/Window/Buy");
			Assert.Equal(0, s.gameData.resource[0]);
			Assert.Equal(1, s.itemData.GetItem("it0044").number);

			// selling from the bag pays the item's sale price
			Click("ShopCanvas/MainCanvas/Window/item1/itemList/List/Block0");
			ItemsData sold = (ItemsData)shop.totalcosts[1].mates.Single();
			int number = s.itemData.GetItem(sold.id).number;
			Click("ShopCanvas/MainCanvas/Window/Sale");
			Assert.Equal(sold.saleprice, s.gameData.resource[0]);
			Assert.Equal(number - 1, s.itemData.GetItem(sold.id).number);
			Clean();
		}

		[Fact]
		public void Probe()
		{
			Open("ShopScene");
			Dump("open");
			Console.WriteLine(Host.Player.Show().Split('\n').Where(l => l.Contains("Window/item0/itemList/List/Block0")).Aggregate("", (a, b) => a + b + "\n"));
			Console.WriteLine("gold " + UserDataSet.Save.gameData.resource[0]);
			Console.WriteLine(Click("ShopCanvas/MainCanvas/Window/item0/itemList/List/Block0"));
			Dump("click block");
			Console.WriteLine(Click("ShopCanvas/MainCanvas/Window/Buy"));
			Dump("buy");
			Console.WriteLine("gold " + UserDataSet.Save.gameData.resource[0] + " " + Log.ToString().Split('\n').Where(l => l.Contains("BuyingCheck")).Aggregate("", (a, b) => a + b));
		}
	}
}
