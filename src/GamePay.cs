// Payment: pay asks the phone's billing for a pay point, which answers through successPay or failPay; XyGamePay does it.
public interface GamePay {
	void pay(int payPointNum);
	void successPay(string payPointNum);
	void failPay(string payPointNum);
}
