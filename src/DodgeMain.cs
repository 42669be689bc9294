public class DodgeMain : SanglierMain {
	}
