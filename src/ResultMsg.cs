// The result of the last level played; XyResultMsgImpl saves and reads it.
public interface ResultMsg {
	ResultInfo getResultInfo();
	void setResultInfo(int totalScore, bool isSuccess);
}
