// Make sure this is synchronized with DamageExpType.DamageExpType in siege.item.proto
public class DamageExpDef
{
	// 効果なし
	public const int DAMAGE_EXP_NONE = 0;
	
	// ステップアップ★１
	public const int DAMAGE_EXP1 = 1;

	// ステップアップ★２
	public const int DAMAGE_EXP2 = 2;
	
	// ステップアップ★３
	public const int DAMAGE_EXP3 = 3;

	// ステップアップ★４
	public const int DAMAGE_EXP4 = 4;

	// ステップアップ★５
	public const int DAMAGE_EXP5 = 5;

	// 複合(ギアバースト時20%減衰)
	public const int DAMAGE_EXP_COMBINE_GEARBURST = 11;

	// 複合(獣/10)
	public const int DAMAGE_EXP_BIRDBEAST = 12;

	// 複合(虫/10)
	public const int DAMAGE_EXP_INSECT = 13;

	// 複合(水棲/10)
	public const int DAMAGE_EXP_AQUATIC = 14;

	// 複合(神獣/10)
	public const int DAMAGE_EXP_DIVINEBEAST = 15;

	// 複合(竜/10)
	public const int DAMAGE_EXP_DRAGON = 16;

	// コンボ比例
	public const int DAMAGE_EXP_PROPORTION_COMBO = 101;
	
	// 自HP消費
	public const int DAMAGE_EXP_CONSUMPTION_HP = 102;
	
	// 飛行時強化
	public const int DAMAGE_EXP_FLY = 103;
	
	// 地中時強化
	public const int DAMAGE_EXP_GROUND = 104;

	// 50ヒットコンボで10%上昇
	public const int DAMAGE_EXP_50COMBO = 105;

	// 自HP比例
	public const int DAMAGE_EXP_PROPORTION_HP = 110;
	
	// 自HP反比例
	public const int DAMAGE_EXP_INVERSE_PROPORTION_HP = 111;

	// ダメージ比例
	public const int DAMAGE_EXP_PROPORTION_DAMAGE = 112;

	// バーストゲージ消費
	public const int DAMAGE_EXP_CONSUMPTION_BURSTGAGE = 113;

	// 金消費
	public const int DAMAGE_EXP_CONSUMPTION_GOLD = 114;
	
	// 眠らせる改
	public const int DAMAGE_EXP_SLEEP = 115;
	
	// 毒強化改
	public const int DAMAGE_EXP_POISON = 116;
	
	// 見えなくさせる改
	public const int DAMAGE_EXP_BLIND = 117;
	
	// 弱体化させる改
	public const int DAMAGE_EXP_HP = 118;

	// 与HP吸収(回復)
	public const int DAMAGE_EXP_HP_ABSORB = 1000;
}
