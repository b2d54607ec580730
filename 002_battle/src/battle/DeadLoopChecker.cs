/*
 * Counts calls since Reset; isDeadLoop turns true from the fourth call on.
 */
namespace battle{
	public class DeadLoopChecker{
		int checkCount = 0;
		int threadHold = 3;
		public DeadLoopChecker(){
		
		}
		
		public bool isDeadLoop(){
			checkCount += 1;
			return checkCount > threadHold;
		}
		
		public void Reset(){
			checkCount = 0;
		}
	}
}
