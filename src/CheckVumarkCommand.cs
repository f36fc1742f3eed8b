/*
 * Decides what happens when a vumark is scanned. A number above ANIMATIONS_COUNT is a game vumark,
 * which grants a random bonus on its first scan. Any other number is an animation vumark, which is
 * unlocked when the model allows it and the network check succeeds. The command is retained while
 * the Check coroutine runs and released at its end. Every branch calls Fail except a successful
 * first unlock of an animation vumark.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class CheckVumarkCommand : BaseCommand 
{
	/// <summary>
	/// These lists are fields, so each CreateBonusModel call appends to them, and the returned
	/// bonus holds these same list instances.
	/// </summary>
	List<InventorySlotModel<Ingredient>> ingredients=new List<InventorySlotModel<Ingredient>>();
	List<InventorySlotModel<SweetTreeSeed>> seeds=new List<InventorySlotModel<SweetTreeSeed>>();

	public CheckVumarkCommand(){}

	[Inject]public VumarkModel vumarkModel { get; private set;}
	[Inject]public AppDataModel appDataModel { get; private set; }

	[Inject]public IngredientsPrototypeManager ingredientsDatabase{ get; private set; }
	[Inject]public SweetTreePrototypeManager seedsDatabase{ get; private set; }

	public override void Execute() 
	{ 
		Retain();
		vumarkModel.Show=true;
		// Event data must be the vumark number as a boxed int.
		Executer.Execute(Check((int)eventData.data));
	}

	/// <summary>
	/// Types are picked at random with repeats allowed. Random.Range with ints excludes its max, so
	/// with maxItemCount 7 each slot gets 1 to 6 items. An empty prototype list makes the index
	/// throw.
	/// </summary>
	public BonusModel CreateBonusModel(int coinsCount=10,int seedsTypesCount=2,int ingridientsTypesCount=3,int maxItemCount=7)
	{
		

		List<Ingredient> iList=new List<Ingredient>();
		iList.AddRange(ingredientsDatabase.All());
		for (int i = 0; i < ingridientsTypesCount; i++) 
		{
			Ingredient rIgridient=iList[Random.Range(0,iList.Count)];
			ingredients.Add(new InventorySlotModel<Ingredient>(rIgridient,Random.Range(1,maxItemCount)));
		}

		List<SweetTreeSeed> sList=new List<SweetTreeSeed>();
		sList.AddRange(seedsDatabase.All());
		for (int i = 0; i < seedsTypesCount; i++) 
		{
			SweetTreeSeed rSweetTreeSeed=sList[Random.Range(0,sList.Count)];
			seeds.Add(new InventorySlotModel<SweetTreeSeed>(rSweetTreeSeed,Random.Range(1,maxItemCount)));
		}

		return new BonusModel{coins=coinsCount, ingredients =ingredients, seeds = seeds};
	}

	IEnumerator DelayedAction(float delay, UnityAction action)
	{		
		yield return new WaitForSeconds(delay);
		if(action != null)
			action.Invoke();
	}

	IEnumerator Check(int vumark)
	{
		WWW www = new WWW ("https://www.google.com/");
		// The request result is read only in the animation branch, where an error blocks the
		// unlock.
		yield return www;
		Debug.Log("CheckVumarkCommand " + vumark);

		//Game Vumark
		if(vumark>AppDataModel.ANIMATIONS_COUNT)
		{
			//Check first open
			if(!appDataModel.IsGameVumarkOpen(vumark))
			{
				eventTracking.LogEvent("Game_Vumark_Unlocked");
				appDataModel.AddGameVumark(vumark);
				dispatcher.Dispatch(EventGlobal.E_GameVumarkFound);
				BonusModel bonus=CreateBonusModel();
				bonus.isVumarkBonus=true;
				dispatcher.Dispatch(EventGlobal.E_InventoryAddIngredients,bonus.GetIngredientsList());
				dispatcher.Dispatch(EventGlobal.E_InventoryAddSeeds,bonus.GetSeedsList());
				dispatcher.Dispatch(EventGlobal.E_ZalvolioCoinsAdd,bonus.coins);
				Executer.Execute(DelayedAction(1.0f,() => {dispatcher.Dispatch(EventGlobal.E_UIBonusPopUpShow,bonus);}));
			}
			else
			{
				Executer.Execute(DelayedAction(1.0f,() => { dispatcher.Dispatch(EventGlobal.E_UICanvasVumarkAlreadyOpenPopUpShow,vumark); }));
			}

			Fail();
		}
		//Animation Vumark
		else if (!appDataModel.IsVumarkOpen(vumark))
		{			
			if (!appDataModel.CanOpenNextAnimation) 
			{
				dispatcher.Dispatch (EventGlobal.E_UITimeToNextAnimationPopUpShow);
				Fail ();
			} 
			else 
			{
				if (www.error == null) {
					appDataModel.AddVumark (vumark);
					eventTracking.LogEvent("Cartoon_Opened");
				} else {
					dispatcher.Dispatch(EventGlobal.E_UICanvasConnectionLostPopUpShow);
					Fail();
				}
			}
		}
		else
		{
			dispatcher.Dispatch (EventGlobal.E_UICanvasCartoonAlreadyOpenPopUpShow, vumark);
			Fail ();
		}

		Release();
	}
}
