/*
 * Holds game-wide static data: three lookup tables keyed by armor piece name, a helper that builds
 * a transform's hierarchy path, and mutable values for coins, points and the current mode. Because
 * they are static, the fields are created on first access to the class and keep their values
 * across scene loads for the life of the app. The durability and material tables share the same 48
 * keys, while the price table adds Skin keys. A string-indexed lookup that works in one table can
 * therefore throw KeyNotFoundException in another.
 */
using UnityEngine;
using System.Collections.Generic;

using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Game_Manager {
	
    



    /// <summary>
    /// Durability per piece. Each slot starts at 3 for variant A and adds 1 per letter, so
    /// Chest_Protection_D is 6. Brain, Chest and Arm run from A to J (up to 12); Foot and Hand stop
    /// at I (11), so their J keys are absent.
    /// </summary>
    public static Dictionary<string, float> ArmorDurability = new Dictionary<string, float>()
    {

        { "Brain_Protection_A", 3.0f },
        { "Brain_Protection_B", 4.0f },
        { "Brain_Protection_C", 5.0f },
        { "Brain_Protection_D", 6.0f },
        { "Brain_Protection_E", 7.0f },
        { "Brain_Protection_F", 8.0f },
        { "Brain_Protection_G", 9.0f },
        { "Brain_Protection_H", 10.0f },
        { "Brain_Protection_I", 11.0f },
        { "Brain_Protection_J", 12.0f },
        
        { "Chest_Protection_A", 3.0f },
        { "Chest_Protection_B", 4.0f },
        { "Chest_Protection_C", 5.0f },
        { "Chest_Protection_D", 6.0f },
        { "Chest_Protection_E", 7.0f },
        { "Chest_Protection_F", 8.0f },
        { "Chest_Protection_G", 9.0f },
        { "Chest_Protection_H", 10.0f },
        { "Chest_Protection_I", 11.0f },
        { "Chest_Protection_J", 12.0f },

        { "L_R_Arm_Protection_A", 3.0f },
        { "L_R_Arm_Protection_B", 4.0f },
        { "L_R_Arm_Protection_C", 5.0f },
        { "L_R_Arm_Protection_D", 6.0f },
        { "L_R_Arm_Protection_E", 7.0f },
        { "L_R_Arm_Protection_F", 8.0f },
        { "L_R_Arm_Protection_G", 9.0f },
        { "L_R_Arm_Protection_H", 10.0f },
        { "L_R_Arm_Protection_I", 11.0f },
        { "L_R_Arm_Protection_J", 12.0f },
        
        { "L_R_Foot_Protection_A", 3.0f },
        { "L_R_Foot_Protection_B", 4.0f },
        { "L_R_Foot_Protection_C", 5.0f },
        { "L_R_Foot_Protection_D", 6.0f },
        { "L_R_Foot_Protection_E", 7.0f },
        { "L_R_Foot_Protection_F", 8.0f },
        { "L_R_Foot_Protection_G", 9.0f },
        { "L_R_Foot_Protection_H", 10.0f },
        { "L_R_Foot_Protection_I", 11.0f },

        { "L_R_Hand_Protection_A", 3.0f },
        { "L_R_Hand_Protection_B", 4.0f },
        { "L_R_Hand_Protection_C", 5.0f },
        { "L_R_Hand_Protection_D", 6.0f },
        { "L_R_Hand_Protection_E", 7.0f },
        { "L_R_Hand_Protection_F", 8.0f },
        { "L_R_Hand_Protection_G", 9.0f },
        { "L_R_Hand_Protection_H", 10.0f },
        { "L_R_Hand_Protection_I", 11.0f }
    };






    /// <summary>
    /// Material asset name per piece, stored as a string for a later lookup by name. It has exactly
    /// the same keys as ArmorDurability, including the missing Foot and Hand J entries.
    /// </summary>
    public static Dictionary<string, string> ArmorMaterialSd = new Dictionary<string, string>()
    {

        { "Brain_Protection_A", "Armor_Material_C_Sd" },
        { "Brain_Protection_B", "Armor_Material_C_Sd" },
        { "Brain_Protection_C", "Armor_Material_A_Sd" },
        { "Brain_Protection_D", "Armor_Material_C_Sd" },
        { "Brain_Protection_E", "Armor_Material_A_Sd" },
        { "Brain_Protection_F", "Armor_Material_A_Sd" },
        { "Brain_Protection_G", "Armor_Material_A_Sd" },
        { "Brain_Protection_H", "Armor_Material_C_Sd" },
        { "Brain_Protection_I", "Armor_Material_A_Sd" },
        { "Brain_Protection_J", "Armor_Material_A_Sd" },

        { "Chest_Protection_A", "Armor_Material_B_Sd" },
        { "Chest_Protection_B", "Armor_Material_A_Sd" },
        { "Chest_Protection_C", "Armor_Material_C_Sd" },
        { "Chest_Protection_D", "Armor_Material_A_Sd" },

        
	{ "Chest_Protection_E", "Armor_Material_A_Sd" },
        { "Chest_Protection_F", "Armor_Material_B_Sd" },
        { "Chest_Protection_G", "Armor_Material_B_Sd" },
        { "Chest_Protection_H", "Armor_Material_C_Sd" },
        { "Chest_Protection_I", "Armor_Material_A_Sd" },
        { "Chest_Protection_J", "Armor_Material_A_Sd" },

        { "L_R_Arm_Protection_A", "Armor_Material_A_Sd" },
        { "L_R_Arm_Protection_B", "Armor_Material_A_Sd" },
        { "L_R_Arm_Protection_C", "Armor_Material_A_Sd" },
        { "L_R_Arm_Protection_D", "Armor_Material_A_Sd" },
        { "L_R_Arm_Protection_E", "Armor_Material_A_Sd" },
        { "L_R_Arm_Protection_F", "Armor_Material_A_Sd" },
        { "L_R_Arm_Protection_G", "Armor_Material_A_Sd" },
        { "L_R_Arm_Protection_H", "Armor_Material_C_Sd" },
        { "L_R_Arm_Protection_I", "Armor_Material_A_Sd" },
        { "L_R_Arm_Protection_J", "Armor_Material_A_Sd" },
        
        { "L_R_Foot_Protection_A", "Armor_Material_A_Sd" },
        { "L_R_Foot_Protection_B", "Armor_Material_A_Sd" },
        { "L_R_Foot_Protection_C", "Armor_Material_A_Sd" },
        { "L_R_Foot_Protection_D", "Armor_Material_A_Sd" },
        { "L_R_Foot_Protection_E", "Armor_Material_A_Sd" },
        { "L_R_Foot_Protection_F", "Armor_Material_A_Sd" },
        { "L_R_Foot_Protection_G", "Armor_Material_C_Sd" },
        { "L_R_Foot_Protection_H", "Armor_Material_A_Sd" },
        { "L_R_Foot_Protection_I", "Armor_Material_A_Sd" },
        
        { "L_R_Hand_Protection_A", "Armor_Material_B_Sd" },
        { "L_R_Hand_Protection_B", "Armor_Material_B_Sd" },
        { "L_R_Hand_Protection_C", "Armor_Material_B_Sd" },
        { "L_R_Hand_Protection_D", "Armor_Material_B_Sd" },
        { "L_R_Hand_Protection_E", "Armor_Material_B_Sd" },
        { "L_R_Hand_Protection_F", "Armor_Material_B_Sd" },
        { "L_R_Hand_Protection_G", "Armor_Material_C_Sd" },
        { "L_R_Hand_Protection_H", "Armor_Material_A_Sd" },
        { "L_R_Hand_Protection_I", "Armor_Material_A_Sd" }
    };


    /// <summary>
    /// Prices are stored as negative numbers and fall by 1000 per letter from each slot's own base.
    /// Brain A is -5000, Chest A is -3000, and Arm, Foot and Hand A are -2000, so
    /// Brain_Protection_J is -14000. Only this table lists Skin_Protection keys (A and E through
    /// J), which the durability and material tables lack, so using a skin name as a key in those
    /// tables throws.
    /// </summary>
    public static Dictionary<string, float> ArmorPrice = new Dictionary<string, float>()
    {
        { "Brain_Protection_A", -5000.0f },
        { "Brain_Protection_B", -6000.0f },
        { "Brain_Protection_C", -7000.0f },
        { "Brain_Protection_D", -8000.0f },
        { "Brain_Protection_E", -9000.0f },
        { "Brain_Protection_F", -10000.0f },
        { "Brain_Protection_G", -11000.0f },
        { "Brain_Protection_H", -12000.0f },
        { "Brain_Protection_I", -13000.0f },
        { "Brain_Protection_J", -14000.0f },
        
        { "Chest_Protection_A", -3000.0f },
        { "Chest_Protection_B", -4000.0f },
        { "Chest_Protection_C", -5000.0f },
        { "Chest_Protection_D", -6000.0f },
        { "Chest_Protection_E", -7000.0f },
        { "Chest_Protection_F", -8000.0f },
        { "Chest_Protection_G", -9000.0f },
        { "Chest_Protection_H", -10000.0f },
        { "Chest_Protection_I", -11000.0f },
        { "Chest_Protection_J", -12000.0f },

        { "L_R_Arm_Protection_A", -2000.0f },
        { "L_R_Arm_Protection_B", -3000.0f },
        { "L_R_Arm_Protection_C", -4000.0f },
        { "L_R_Arm_Protection_D", -5000.0f },
        { "L_R_Arm_Protection_E", -6000.0f },
        { "L_R_Arm_Protection_F", -7000.0f },
        { "L_R_Arm_Protection_G", -8000.0f },
        { "L_R_Arm_Protection_H", -9000.0f },
        { "L_R_Arm_Protection_I", -10000.0f },
        { "L_R_Arm_Protection_J", -11000.0f },
        
        { "L_R_Foot_Protection_A", -2000.0f },
        { "L_R_Foot_Protection_B", -3000.0f },
        { "L_R_Foot_Protection_C", -4000.0f },
        { "L_R_Foot_Protection_D", -5000.0f },
        { "L_R_Foot_Protection_E", -6000.0f },
        { "L_R_Foot_Protection_F", -7000.0f },
        { "L_R_Foot_Protection_G", -8000.0f },
        { "L_R_Foot_Protection_H", -9000.0f },
        { "L_R_Foot_Protection_I", -10000.0f },

        { "L_R_Hand_Protection_A", -2000.0f },
        { "L_R_Hand_Protection_B", -3000.0f },
        { "L_R_Hand_Protection_C", -4000.0f },
        { "L_R_Hand_Protection_D", -5000.0f },
        { "L_R_Hand_Protection_E", -6000.0f },
        { "L_R_Hand_Protection_F", -7000.0f },
        { "L_R_Hand_Protection_G", -8000.0f },
        { "L_R_Hand_Protection_H", -9000.0f },
        { "L_R_Hand_Protection_I", -10000.0f },

        { "Skin_Protection_A", -5000.0f },
        { "Skin_Protection_E", -6000.0f },
        { "Skin_Protection_F", -7000.0f },
        { "Skin_Protection_G", -8000.0f },
        { "Skin_Protection_H", -9000.0f },
        { "Skin_Protection_I", -10000.0f },
        { "Skin_Protection_J", -11000.0f }
    };



	/// <summary>
	/// Walks the parent links up to the root and puts each name in front of the path, so Button
	/// under Panel under Canvas gives Canvas/Panel/Button. A root object returns just its own name.
	/// Reassigning the parameter moves only the local reference, not the caller's.
	/// </summary>
	public static string GetGameObjectPath(Transform transform)
	{
		// A null transform throws here, before the loop starts.
		string path = transform.name;
		while (transform.parent != null)
		{
			transform = transform.parent;
			path = transform.name + "/" + path;
		}
		return path;
	}

	/// <summary>
	/// Starts as Football_Deathmatch at each launch and keeps whatever value code assigns to it
	/// across scene changes.
	/// </summary>
	public static string CurrentGameMode = "Football_Deathmatch";

	/// <summary>
	/// Starts at 0 at each launch; nothing in this class saves or loads it.
	/// </summary>
	public static int PlayerCoins = 0;


    // Instances Stats
    public static int PlayerZombiePoints = 0;

    /// <summary>
    /// Separate counters that also start at 0. This class does not keep them in step with
    /// PlayerZombiePoints; any link between them is set by whatever code writes to them.
    /// </summary>
    public static int PlayerZombiePoints_1 = 0;
    public static int PlayerZombiePoints_2 = 0;

    /// <summary>
    /// The enemy side follows the same layout as the player fields: a total plus two separate
    /// counters, all starting at 0.
    /// </summary>
    public static int EnemyZombiePoints = 0;

    public static int EnemyZombiePoints_1 = 0;
    public static int EnemyZombiePoints_2 = 0;
}
