public class WreckMain : ParkingMain {
	}
