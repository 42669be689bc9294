public class CanadairMain : ParkingMain {
	}
