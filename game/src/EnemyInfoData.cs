/// <summary>
/// Holds one enemy's stats in private fields behind paired get/set methods, with no checks or
/// derived values. FightControl fills one from a randomly picked area sprite card, setting the ID
/// with "NO_" removed, plus name, attribute, attack, defence, HP, MP, SP, quality and level. It
/// then reads them back through its GetEnemy methods. EXP and the special attack and defence values
/// have accessors, but FightControl never sets them, so there they stay 0.
/// </summary>
public class EnemyInfoData  
{
	private string _id;
	private int _hp;
	private int _mp;
	private int _atk;
	private int _attr;
	private string _name;
	private int _level;
	private int _sp;
	private int _exp;
	private int _def;
	private int _specialATK;
	private int _specialDEF;
	private int _quality;
	public void setquality(int quality){
		this._quality = quality;
	}
	public int getquality(){
		return this._quality;
	}
	public void setID(string id){
		this._id = id;
	}
	public void setHP(int hp){
		this._hp = hp;
	}
	public int getHP(){
		return this._hp;
	}
	public void setMP(int mp){
		this._mp = mp;
	}
	public int getMP(){
		return this._mp;
	}
	public void setATK(int atk){
		this._atk = atk;
	}
	public int getATK(){
		return this._atk;
	}
	public void setATTR(int attr){
		this._attr = attr;
	}
	public int getATTR(){
		return this._attr;
	}
	public void setNAME(string name){
		this._name = name;
	}
	public string getID(){
		return this._id;
	}
	public string getNAME(){
		return this._name;
	}
	public void setLEVEL(int level){
		this._level = level;
	}
	public int getLEVEL(){
		return this._level;
	}
	public void setSP(int sp){
		this._sp = sp;
	}
	public int getSP(){
		return this._sp;
	}
	public void setEXP(int exp){
		this._exp = exp;
	}
	public int getEXP(){
		return _exp;
	}
	public void setDEF(int def){
		this._def = def;
	}
	public int getDEF(){
		return this._def;
	}
	public void setSPATK(int specialATK){
		this._specialATK = specialATK;
	}
	public int getSPATK(){
		return this._specialATK;
	}
	public void setSPDEF(int specialDEF){
		this._specialDEF = specialDEF;
	}
	public int getSPDEF(){
		return this._specialDEF;
	}
}
