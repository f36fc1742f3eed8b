/*
 * Retains itself and builds a result string from test. When the result is not empty, it shows that
 * string in an OK popup whose callback does nothing. Both branches release the command afterwards.
 */
using System;

public class TestLocalizationCommand : BaseCommand
{
	static Action<PopUpReturnModel> ew;
	public TestLocalizationCommand()
	{
	}

	public override void Execute()
	{
		Log.Write("SaveLocalizationStart");
		Retain();

		string result = test();

		if (result == string.Empty)
		{
			Release();
		}
		else
		{
			var showModel = new PopUpModel(
				PopUpModel.PopUpType.PopUpOk, "Loc Test", result,
				(Result) => { }, null);

			dispatcher.Dispatch(EventGlobal.E_UIPopUpShow, showModel);

			Release();
		}


	}

	string test()
	{
        // test returns this fixed prefix unchanged, so the popup branch is the one taken.
        string result = "NOT FOUND key: ";

		return result;
	}
}
