public class TempestMain : ParkingMain {
	}
