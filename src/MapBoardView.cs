/*
 * Maps a level number to a board style number, then turns that style into a tint colour and a
 * top-edge sprite resource path, so the result of getMapBoardType feeds the other two methods.
 */
using System;
using UnityEngine;

[Serializable]
public class MapBoardView {

	//定义地图格子的类型
	public static int getMapBoardType(int levelId)
	{				
		// After level 1 the levels come in pairs; ids 22 and 23 and any id not listed, such as 0
		// or 24, fall back to style 1.
		switch(levelId)
		{
			case 1:
				return 1;
			case 2:
			case 3:
				return 3;			
			case 4:
			case 5:
				return 2;
			case 6:
			case 7:
				return 4;
			case 8:
			case 9:
				return 1;
			case 10:
			case 11:
				return 1;
			case 12:
			case 13:
				return 2;
			case 14:
			case 15:
				return 2;
			case 16:
			case 17:
				return 2;
			case 18:
			case 19:
				return 2;
			case 20:
			case 21:
				return 2;
			case 22:
			case 23:
				return 1;													
			default:
					return 1;
		}
	}

	public static Color getMapBoardViewColor(int type){		
		var currColor = new Color(0.28f , 0.235f , 0.18f  , 0.8f);
		// Style 4 and any unlisted style get the same brown as the starting value, so style 4 has
		// no tint of its own.
		switch(type)
		{		
			case 1:
				currColor = new Color(0.07f , 0.17f , 0.1f , 0.8f);
				break;	
			case 2:
				currColor = new Color (0.21f, 0.17f , 0.07f  , 0.8f);
				break;
			case 3:
				currColor = new Color (0.14f, 0.145f, 0.18f  , 0.8f);
				break;
			default:
				currColor = new Color (0.28f, 0.235f, 0.18f  , 0.8f);
				break;
		}		

		return currColor;
	} 

	public static String getMapTopBoardViewDir(int type)
	{
		// Style 2, for example, gives the resource path imgs/board/board_top_2.
		return "imgs/board/board_top_" + type;
	}
}
