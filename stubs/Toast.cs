// Stand-in for the Android toast plug-in: Config.myToast holds one; nothing here shows a toast.
public class Toast {
	}
