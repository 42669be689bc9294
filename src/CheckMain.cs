public class CheckMain : ParkingMain {
	}
