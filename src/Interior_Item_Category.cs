using UnityEngine;

// The interior shop's furniture counts.
public class Interior_Item_Category : MonoBehaviour {
	public static Interior_Item_Category me;
	// Which category each furniture sits in: the scene's data.
	public int[] Furniture_Category = new int[19];
	public UILabel[] Count_Label = new UILabel[19];

	public void Awake()
	{
		me = this;
	}

	public void TextUpdate(int category)
	{
		for (int i = 0; i < Count_Label.Length; i ++)
		{
			if(Furniture_Category[i] == category)
			{
				Count_Label[i].text = MainPublisher.me.Furniture_Have_Quantity[i] + "/" + MainPublisher.me.Furniture_Possible_Quantity[i];
			}
		}
	}
}
