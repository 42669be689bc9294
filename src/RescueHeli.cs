public class RescueHeli : ParkingMain {
	}
