public class ParcoursMain : ParkingMain {
	}
