/// <summary>
/// Plain mutable record of one HeadCfg entry's fields, with no behavior.
/// </summary>
public class HeadCfg
{

	 public   	int order ;
	 public   	string atlas ;
	 public   	string spriteName ;
	 public   	int	career ;
	 public   	int rank ;
	 public   	int sex ;
	 public		int type;
     public     string spriteId;
}
