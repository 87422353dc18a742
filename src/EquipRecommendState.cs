public enum EquipRecommendState
{
	/// <summary>
	/// NULL is the implicit 0 and means the state is not yet known.
	/// </summary>
	NULL,						// 未知状态
	Already_Wear,				// 当前已装备最强装备
	Not_Wear_Wearable,			// 没有穿戴，可以穿戴
	Not_Wear_Limit,				// 没有穿戴，等级不够
	
	Need_Equip,					// 需要装备
	/// <summary>
	/// Compose states follow wear states; Wearable and Limit variants split on level.
	/// </summary>
	Need_Equip_Compose_Wearable,// 需要装备，可以合成
	Need_Equip_Compose_Limit,	// 需要装备，可以合成	但是等级不够
	
	Need_Material_Wearable,		// 缺少合成材料 等级足够
	Need_Material_Limit,		// 缺少合成材料 等级不够
}
