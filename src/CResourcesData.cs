/// <summary>
/// Holds string names for bundle contents and bundle files, so code can refer to them without
/// repeating literals. The gun prefab names, together with HumanHand_Tex and GunSmoke_Tex, match
/// the content names listed for the gun bundles in the resource manager, so they work as GetValue
/// keys. The zombie names match both the enemy bundle names there and the names registered in
/// ZombieNameTypeCollection.
/// </summary>
public class CResourcesData
{
	public const string BundleCSharpData = "BundleCSharpData";
	//bundles
	//gun
	public const string EvoCycloneGun_Prefab = "EvoCycloneGun";
	public const string EvoCyclone_Prefab = "EvoCyclone";
	public const string HumanHand_Tex = "HumanHand_Tex";
	public const string EvoQuake_Prefab = "EvoQuake";
	public const string Bullet_Prefab = "Bullet";
	public const string GunSmoke_Tex = "GunSmoke_Tex";
	public const string EvoNovaGun_Prefab = "EvoNovaGun";
	public const string EvoTalonGun_Prefab = "EvoTalonGun";
	public const string TalosSparkGun_Prefab = "TalosSparkGun";
	public const string TalosInferno_Prefab = "TalosInferno";
	public const string EvoTremorGun_Prefab = "EvoTremorGun";
	public const string TalosSpriteGun_Prefab = "TalosSpriteGun";
	public const string EvoTyphoonGun_Prefab = "EvoTyphoonGun";
	public const string EvoNova_Prefab = "EvoNova";
	public const string EvoTremor_Prefab = "EvoTremor";
	public const string TalosTeslaGun_Prefab = "TalosTeslaGun";
	public const string TalosTesla_Prefab = "TalosTesla";
	public const string EvoStriker_Prefab = "EvoStriker";
	public const string EvoTyphoon_Prefab = "EvoTyphoon";
	public const string TalosLightning_Prefab = "TalosLightning";
	public const string TalosSprite_Prefab = "TalosSprite";
	public const string TalosInfernoGun_Prefab = "TalosInfernoGun";
	public const string TalosLightningGun_Prefab = "TalosLightningGun";
	public const string TalosThunder_Prefab = "TalosThunder";
	public const string EvoStrikerGun_Prefab = "EvoStrikerGun";
	public const string TalosThunderGun_Prefab = "TalosThunderGun";
	public const string TalosElectraGun_Prefab = "TalosElectraGun";
	public const string EvoQuakeGun_Prefab = "EvoQuakeGun";
	public const string EvoTalon_Prefab = "EvoTalon";
	public const string TalosElectra_Prefab = "TalosElectra";
	public const string TalosSpark_Prefab = "TalosSpark";
	

	//Gun
	public const string BRDF_dark_Tex = "BRDF_dark_Tex";
	public const string BRDF_light_Tex = "BRDF_light_Tex";
	public const string GunFlash_Tex = "GunFlash_Tex";
	//map
	public const string spaceroom_add_Prefab = "spaceroom_add";
	public const string spaceomega_add_Prefab = "spaceomega_add";
	public const string spaceomega = "spaceomega";
	public const string spacemine_add_Prefab = "spacemine_add";
	public const string spaceroad= "spaceroad";
	public const string spaceruin = "spaceruin";
	public const string spacehost_add_Prefab = "spacehost_add";
	public const string spaceroom = "spaceroom";
	public const string spacehost = "spacehost";
	public const string spaceruin_add_Prefab = "spaceruin_add";
	public const string spacehalo_add_Prefab = "spacehalo_add";
	public const string spacehalo = "spacehalo";
	public const string spacemine = "spacemine";
	public const string spaceroad_add_Prefab = "spaceroad_add";
	//zombie
	public const string husk1 = "husk1";
	public const string CommonEnemy_Prefab = "CommonEnemy";
	public const string goliath = "goliath";
	public const string hellion = "hellion";
	public const string husk2 = "husk2";
	public const string husk3 = "husk3";
	public const string huskprime = "huskprime";
	public const string locust = "locust";
	public const string thumper = "thumper";
	public const string burster = "burster";
	public const string wraith = "wraith";
    public const string meredith = "meredith";
    public const string acolyte = "acolyte";
}
