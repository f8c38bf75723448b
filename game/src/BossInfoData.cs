/// <summary>
/// Holds eleven stat values as private fields, ten ints and one name string. Each field is reached
/// only through its own set/get pair, which stores or returns the value as given. There are no
/// range checks, so zero or negative values pass through unchanged. Ints that were never set read
/// as 0, and the name reads as null. setMP writes _mp even though its parameter is named hp.
/// </summary>
public class BossInfoData{
	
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
	public void setHP(int hp){
	
		_hp=hp;
	}
	public int getHP(){
	
		return _hp;
	}
	
	public void setMP(int hp){
	
		_mp=hp;
	}
	public int getMP(){
	
		return _mp;
	}
	public void setATK(int atk){
	
		_atk=atk;
	}
	public int getATK(){
	
		return _atk;
	}
	public void setATTR(int attr){
	
		_attr=attr;
	}
	public int getATTR(){
	
		return _attr;
	}
	public void setNAME(string name){
	
		_name=name;
	}
	public string getNAME(){
	
		return _name;
	}
	public void setLEVEL(int level){
	
		_level=level;
	}
	public int getLEVEL(){
	
		return _level;
	}
	public void setSP(int sp){
	
		_sp=sp;
	}
	public int getSP(){
	
		return _sp;
	}
	public void setEXP(int exp){
	
		_exp=exp;
	}
	public int getEXP(){
	
		return _exp;
	}
	public void setDEF(int def){
		_def=def;
	}
	public int getDEF(){
		return _def;
	}
	
	public void setSPATK(int specialATK){
		_specialATK=specialATK;
	}
	
	public int getSPATK(){
		return _specialATK;
	}
	
	public void setSPDEF(int specialDEF){
		_specialDEF=specialDEF;
	}
	public int getSPDEF(){
		return _specialDEF;
	}
	
}
