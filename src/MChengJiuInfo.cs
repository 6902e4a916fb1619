// An achievement as the legacy HTTP reply carries it (read field by field in MChengJiuList).
public class MChengJiuInfo
{
	public short ID;
	public string Name;
	public bool IsOpen;
	public bool IsDone;
	public byte FunctionID;
	public byte Nums;
	public byte NumsMax;
	public int Money;
	public int Exp;
	public int LingYun;
	public int ShengWang;
}
