using UnityEngine;

// Static car table: 8 cars, level indexes 0..car_max_level_index.
public class CarsData
{
	public readonly static int car_max_level_index = 4;

	// level shown on the garage bar
	public readonly static int[,] car_level = {
		{1,2,3,4,5},
		{1,2,3,4,5},
		{1,2,3,4,5},
		{1,2,3,4,5},
		{1,2,3,4,5},
		{1,2,3,4,5},
		{1,2,3,4,5},
		{1,2,3,4,5}
	};

	// hit points, one HP slot each in the race
	public readonly static int[,] car_hp = {
		{3,3,4,4,5},
		{3,4,4,5,5},
		{4,4,5,5,6},
		{4,4,5,5,6},
		{4,5,5,6,6},
		{4,5,5,6,6},
		{5,5,6,6,6},
		{5,6,6,6,6}
	};

	public readonly static int[,] car_weight = {
		{1000,1050,1100,1150,1200},
		{1100,1150,1200,1250,1300},
		{1200,1250,1300,1350,1400},
		{1300,1350,1400,1450,1500},
		{1400,1450,1500,1550,1600},
		{1500,1550,1600,1650,1700},
		{1600,1650,1700,1750,1800},
		{1700,1750,1800,1850,1900}
	};

	// unlock price in yuan, as PurchaseAndroid's price table
	public readonly static int[] car_price = {0,5,10,15,30,35,40,45};

	// coins from level l to l+1
	public readonly static int[,] car_update_coin = {
		{500,1000,2000,4000,0},
		{600,1200,2400,4800,0},
		{700,1400,2800,5600,0},
		{800,1600,3200,6400,0},
		{900,1800,3600,7200,0},
		{1000,2000,4000,8000,0},
		{1100,2200,4400,8800,0},
		{1200,2400,4800,9600,0}
	};

	// skill cooldown in seconds (car 0 has no skill)
	public readonly static float[,] car_skill_cd = {
		{0f,0f,0f,0f,0f},
		{20f,18f,16f,14f,12f},
		{20f,18f,16f,14f,12f},
		{20f,18f,16f,14f,12f},
		{20f,18f,16f,14f,12f},
		{20f,18f,16f,14f,12f},
		{20f,18f,16f,14f,12f},
		{20f,18f,16f,14f,12f}
	};
}
