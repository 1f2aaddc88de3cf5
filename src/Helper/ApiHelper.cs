/*
 * Sends requests to a remote web controller and turns the replies into results and shared program
 * state. Each public static method builds a form dictionary, posts it with WebControllor.POST,
 * parses the JSON reply with JObject, and branches on its "result" field. Results come back as
 * return values (bool, string, JObject or RepData) or are written into static fields on
 * Module_Main and on this class, such as Pay_key, Product_Price, IsPay, MyInfo, UpdatePath and
 * PayCode. Calls depend on each other: LoginCHK must set Module_Main.MyInfo before ExpireCheck,
 * BankPay or PayCheck can read MyInfo.MEMCODE, and UserLogin and BankPay call GetPayInfo to fill
 * the payment fields before a payment window opens. Most user messages are sent to the main
 * window's dispatcher, so these methods can run on worker threads.
 */
using Newtonsoft.Json.Linq;
using 이미지무한생성기.Model;
using 이미지무한생성기.WindowView;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Management;
using System.Threading;
using System.Web;
using System.Windows;
using static 이미지무한생성기.Module_Main;

namespace 이미지무한생성기.Helper
{
    /// <summary>
    /// Holds only static members, so the endpoint fields and the values written back by the calls
    /// are shared by the whole program.
    /// </summary>
    public class ApiHelper
    {
        #region 변수
        public static string Method = "https://";
        /// <summary>
        /// Host is also sent as the "siteUrl" form field by several calls, so changing it changes
        /// that field as well as the URL.
        /// </summary>
        public static string Host = "mstore.example";
        /// <summary>
        /// Several calls build their own path instead of this one, such as the ID and email checks
        /// and the Bank case in GetPayInfo.
        /// </summary>
        public static readonly string ControllerPath = "/lib/control.siso/";
        /// <summary>
        /// Sent as "CLASS", and in some calls also as "_PCODE", with almost every request.
        /// </summary>
        public static string ClassName = "ImageMaster";
        /// <summary>
        /// Set by CheckUpdate whenever a reply is parsed, whether or not the versions match.
        /// </summary>
        public static string UpdatePath = "";
        /// <summary>
        /// Written only by PayCheck, when the server answers "MONTHUSEPAY".
        /// </summary>
        public static string PayCode = "";
        #endregion

        #region 무통장 결제
        /// <summary>
        /// Asks the server to start a bank-transfer payment. On "Y" it loads the payment key and
        /// opens a modal payment window for the given Price and Month. It returns true for any
        /// non-empty reply that parses, including a rejection whose message is shown to the user.
        /// It returns false for an empty reply or any exception, such as a reply with no "result"
        /// key.
        /// </summary>
        public static bool BankPay(int Month, int Price)
        {
            Dictionary<string, string> datas = new Dictionary<string, string>();
            datas.Add("dbControl", "setPurchageBankSMSSendPC");
            datas.Add("_PCODE", ClassName);
            datas.Add("siteUrl", Host);
            datas.Add("CONNECTCODE", "PC");
            datas.Add("CLASS", ClassName);
            datas.Add("_LITEIS", "Y");
            // Module_Main.MyInfo must already be set by LoginCHK. This line and the POST run
            // before the try block, so a null MyInfo or a failing POST throws to the caller
            // instead of returning false.
            datas.Add("MEMCODE", Module_Main.MyInfo.MEMCODE);
            datas.Add("HARDWARE_NO", Module_Main.hdd());
            string res = WebControllor.POST(datas, Method + Host + ControllerPath);
            try
            {
                if (!string.IsNullOrEmpty(res))
                {
                    var response = JObject.Parse(res);
                    if (response["result"].ToString().Equals("Y"))
                    {
                        // Runs before the window is created, so Module_Main.Pay_key is refreshed
                        // from the Bank endpoint first. The stored login ID and password from
                        // EnvironmentInfo are used instead of any arguments.
                        GetPayInfo("Bank", Module_Main.EnvironmentInfo.LoginID, Module_Main.EnvironmentInfo.LoginPassword);
                        Win_ZeroPayView winPay = new Win_ZeroPayView(Price, true, Month);
                        winPay.Owner = Module_Main._MainWindow;
                        // ShowDialog blocks until the window closes, so true is returned only
                        // after the user has finished with it. The window is created and shown
                        // directly, not through the dispatcher, so BankPay must be called on the
                        // UI thread.
                        winPay.ShowDialog();
                        return true;
                    }
                    else
                        Module_Main.ShowMessageBox("", response["message"].ToString());
                    // A rejected request still counts as handled once its message has been shown.
                    return true;
                }
            }
            catch { return false; }
            return false;
        }
        #endregion

        #region 업데이트 확인
        /// <summary>
        /// Returns true when the server's "ver_lite" equals the local version after the "Ver."
        /// prefix is removed. For example, Ver "Ver.1.4.2" becomes "1.4.2" and matches a server
        /// value of "1.4.2". The match is plain string equality, so "1.4" and "1.4.0" differ. It
        /// returns false on a mismatch, an empty reply or any parse error.
        /// </summary>
        public static bool CheckUpdate(string Ver)
        {
            Dictionary<string, string> datas = new Dictionary<string, string>();
            datas.Add("dbControl", "getStartNewCheck");
            datas.Add("_PCODE", ClassName);
            datas.Add("siteUrl", Host);
            datas.Add("CONNECTCODE", "PC");
            datas.Add("CLASS", ClassName);
            string res = WebControllor.POST(datas, Method + Host + ControllerPath);
            try
            {
                if (!string.IsNullOrEmpty(res))
                {
                    var response = JObject.Parse(res);
                    string Server = response["ver_lite"].ToString();
                    // Stored before the comparison, so the update file path is available to
                    // callers even when the versions match.
                    UpdatePath = response["updateFile"].ToString();
                    return Server == Ver.Replace("Ver.", string.Empty);
                }
            }
            catch { return false; }
            return false;
        }
        #endregion

        #region 약관 내용 가져오기
        /// <summary>
        /// Returns the whole parsed reply, or null on an empty reply or any exception. The RepData
        /// flags set here stay local, so a caller can detect failure only through the null result.
        /// </summary>
        public static JObject GETTerm()
        {
            RepData repData = new RepData() { resultData = false };
            try
            {
                Dictionary<string, string> datas = new Dictionary<string, string>();
                datas.Add("dbControl", "getTerm");
                datas.Add("CLASS", ApiHelper.ClassName);
                string res = WebControllor.POST(datas, ApiHelper.Method + ApiHelper.Host + ApiHelper.ControllerPath);
                if (string.IsNullOrEmpty(res))
                {
                    repData.IsExcept = true;
                    return null;
                }
                return JObject.Parse(res);
            }
            catch (System.Threading.ThreadAbortException tae)
            {
                repData.Abort = true;
                return null;
            }
            catch (Exception ex)
            {
                repData.IsExcept = true;
                return null;
            }
        }
        #endregion

        #region ID 중복 검사
        /// <summary>
        /// Checks whether an ID is free using the confirm endpoint. resultData becomes true only
        /// when the server answers "Y". Any other answer, an empty reply or an exception sets
        /// IsExcept, so IsExcept covers both a refused ID and a failed call. The server message is
        /// shown in both outcomes.
        /// </summary>
        public static RepData CheckedID(string UserID)
        {
            RepData repData = new RepData() { resultData = false };
            try
            {
                Dictionary<string, string> datas = new Dictionary<string, string>();
                datas.Add("dbControl", "duplicationMemberIDCK");
                // The ID is URL-encoded before it goes into the form data, as are the other
                // user-typed fields in this class.
                datas.Add("m_id", HttpUtility.UrlEncode(UserID));
                datas.Add("CLASS", ApiHelper.ClassName);
                string res = WebControllor.POST(datas, ApiHelper.Method + ApiHelper.Host + "/lib/db.confirm.siso/");
                if (string.IsNullOrEmpty(res))
                {
                    repData.IsExcept = true;
                    return repData;
                }
                JObject JOBJ_RET = JObject.Parse(res);

                if (JOBJ_RET["result"].ToString().Equals("Y"))
                {
                    // Dispatcher.Invoke runs the message box on the main window's UI thread and
                    // waits for it to finish, so this method may be called from a background
                    // thread.
                    Module_Main._MainWindow.Dispatcher.Invoke(delegate
                    {
                        Module_Main.ShowMessageBox("", JOBJ_RET["message"].ToString());
                    });
                    repData.resultData = true;
                    return repData;
                }
                else
                
                    Module_Main._MainWindow.Dispatcher.Invoke(delegate
                    {
                        Module_Main.ShowMessageBox("", JOBJ_RET["message"].ToString());
                    });
                // The else above covers only the Invoke statement, so this line runs for every
                // non-"Y" answer.
                repData.IsExcept = true;
                return repData;
            }
            catch (System.Threading.ThreadAbortException tae)
            {
                repData.Abort = true;
                return repData;
            }
            catch (Exception ex)
            {
                repData.IsExcept = true;
                return repData;
            }
        }
        #endregion 

        #region 이메일 중복검사
        /// <summary>
        /// Works the same way as CheckedID, using the email field and the email-confirm control
        /// name on the same confirm endpoint.
        /// </summary>
        public static RepData CheckedEmail(string UserEmail)
        {
            RepData repData = new RepData() { resultData = false };
            try
            {
                Dictionary<string, string> datas = new Dictionary<string, string>();
                datas.Add("dbControl", "memberEMAILConfirm");
                datas.Add("m_email", HttpUtility.UrlEncode(UserEmail));
                datas.Add("CLASS", ApiHelper.ClassName);
                string res = WebControllor.POST(datas, ApiHelper.Method + ApiHelper.Host + "/lib/db.confirm.siso/");
                if (string.IsNullOrEmpty(res))
                {
                    repData.IsExcept = true;
                    return repData;
                }
                JObject JOBJ_RET = JObject.Parse(res);

                if (JOBJ_RET["result"].ToString().Equals("Y"))
                {
                    Module_Main._MainWindow.Dispatcher.Invoke(delegate
                    {
                        Module_Main.ShowMessageBox("", JOBJ_RET["message"].ToString());
                    });
                    repData.resultData = true;
                    return repData;
                }
                else
                    Module_Main._MainWindow.Dispatcher.Invoke(delegate
                    {
                        Module_Main.ShowMessageBox("", JOBJ_RET["message"].ToString());
                    });
                repData.IsExcept = true;
                return repData;
            }
            catch (System.Threading.ThreadAbortException tae)
            {
                repData.Abort = true;
                return repData;
            }
            catch (Exception ex)
            {
                repData.IsExcept = true;
                return repData;
            }
        }
        #endregion

        #region 인증번호 받기
        /// <summary>
        /// Requests a phone verification code. On "Y" it shows the server message and returns the
        /// reply's "NUM" value as a string. Any other answer, an empty reply or an exception
        /// returns null.
        /// </summary>
        public static string CertPhone(string Num)
        {
            RepData repData = new RepData() { resultData = false };
            try
            {
                Dictionary<string, string> datas = new Dictionary<string, string>();
                datas.Add("dbControl", "setCustomerMemberOTPPC");
                datas.Add("FROMTEL", HttpUtility.UrlEncode(Num));
                datas.Add("CLASS", ApiHelper.ClassName);
                string res = WebControllor.POST(datas, ApiHelper.Method + ApiHelper.Host + ApiHelper.ControllerPath);
                if (string.IsNullOrEmpty(res))
                {
                    repData.IsExcept = true;
                    return null;
                }
                JObject JOBJ_RET = JObject.Parse(res);

                if (JOBJ_RET["result"].ToString().Equals("Y"))
                {
                    Module_Main._MainWindow.Dispatcher.Invoke(delegate
                    {
                        Module_Main.ShowMessageBox("", JOBJ_RET["message"].ToString());
                    });
                    repData.resultData = true;
                    return JOBJ_RET["NUM"].ToString();
                }
                else
                    Module_Main._MainWindow.Dispatcher.Invoke(delegate
                    {
                        Module_Main.ShowMessageBox("", JOBJ_RET["message"].ToString());
                    });
                repData.IsExcept = true;
                return null;
            }
            catch (System.Threading.ThreadAbortException tae)
            {
                repData.Abort = true;
                return null;
            }
            catch (Exception ex)
            {
                repData.IsExcept = true;
                return null;
            }
        }
        #endregion

        #region 아이디 찾기
        /// <summary>
        /// Looks up an account ID. The second argument is sent as "m_hp". On "Y" the message is
        /// built from the reply's "userid" field instead of the server message, and the method
        /// returns true. It returns false for any other answer, an empty reply or an exception.
        /// </summary>
        public static bool FindID(string userName, string userEmail)
        {
            RepData repData = new RepData() { resultData = false };
            try
            {
                Dictionary<string, string> datas = new Dictionary<string, string>();
                datas.Add("dbControl", "getMemberIDFind");
                datas.Add("m_hp", HttpUtility.UrlEncode(userEmail));
                datas.Add("m_name", HttpUtility.UrlEncode(userName));
                datas.Add("CLASS", ApiHelper.ClassName);
                string res = WebControllor.POST(datas, ApiHelper.Method + ApiHelper.Host + ApiHelper.ControllerPath);
                if (string.IsNullOrEmpty(res))
                {
                    repData.IsExcept = true;
                    return false;
                }
                JObject JOBJ_RET = JObject.Parse(res);

                if (JOBJ_RET["result"].ToString().Equals("Y"))
                {
                    Module_Main._MainWindow.Dispatcher.Invoke(delegate
                    {
                        Module_Main.ShowMessageBox("", "고객님의 아이디는  " + JOBJ_RET["userid"].ToString() + " 입니다.");
                    });
                    repData.resultData = true;
                    return true;
                }
                else
                    Module_Main._MainWindow.Dispatcher.Invoke(delegate
                    {
                        Module_Main.ShowMessageBox("", JOBJ_RET["message"].ToString());
                    });
                repData.IsExcept = true;
                return false;
            }
            catch (System.Threading.ThreadAbortException tae)
            {
                repData.Abort = true;
                return false;
            }
            catch (Exception ex)
            {
                repData.IsExcept = true;
                return false;
            }
        }
        #endregion

        #region 비밀번호 찾기
        /// <summary>
        /// Sends name, email and phone to the password-recovery control. It returns true only on
        /// "Y". The server's message is shown in both outcomes.
        /// </summary>
        public static bool FindPW(string userName, string userEmail, string userHP)
        {
            RepData repData = new RepData() { resultData = false };
            try
            {
                Dictionary<string, string> datas = new Dictionary<string, string>();
                datas.Add("dbControl", "getFindMemberPW");
                datas.Add("m_hp", HttpUtility.UrlEncode(userHP));
                datas.Add("m_name", HttpUtility.UrlEncode(userName));
                datas.Add("m_email", HttpUtility.UrlEncode(userEmail));
                datas.Add("CLASS", ApiHelper.ClassName);
                string res = WebControllor.POST(datas, ApiHelper.Method + ApiHelper.Host + ApiHelper.ControllerPath);
                if (string.IsNullOrEmpty(res))
                {
                    repData.IsExcept = true;
                    return false;
                }
                JObject JOBJ_RET = JObject.Parse(res);

                if (JOBJ_RET["result"].ToString().Equals("Y"))
                {
                    Module_Main._MainWindow.Dispatcher.Invoke(delegate
                    {
                        Module_Main.ShowMessageBox("", JOBJ_RET["message"].ToString());
                    });
                    repData.resultData = true;
                    return true;
                }
                else
                    Module_Main._MainWindow.Dispatcher.Invoke(delegate
                    {
                        Module_Main.ShowMessageBox("", JOBJ_RET["message"].ToString());
                    });
                repData.IsExcept = true;
                return false;
            }
            catch (System.Threading.ThreadAbortException tae)
            {
                repData.Abort = true;
                return false;
            }
            catch (Exception ex)
            {
                repData.IsExcept = true;
                return false;
            }
        }
        #endregion

        #region 회원가입 확인
        /// <summary>
        /// Registers a new member and returns true only when the server answers "Y". The phone
        /// number is split into a prefix and a remainder before sending. It is sent together with
        /// fixed partner fields, the lite flag and the hardware number from Module_Main.hdd().
        /// </summary>
        public static bool ConfirmJoin(string ID, string PW, string CHKPWD, string Name, string PhoneNum, string Email)
        {
            RepData repData = new RepData() { resultData = false };
            try
            {
                string num1 = string.Empty;
                string num2 = string.Empty;
                string num3 = string.Empty;

                // An 11-digit number "01012345678" splits into "010" and "12345678", and a
                // 10-digit "0111234567" into "011" and "1234567". Any other length leaves both
                // parts empty and they are still sent. A null PhoneNum throws here and the catch
                // returns false.
                if (PhoneNum.Length == 11)
                {
                    num1 = PhoneNum.Substring(0, 3);
                    num2 = PhoneNum.Substring(3, 8);
                }
                if (PhoneNum.Length == 10)
                {
                    num1 = PhoneNum.Substring(0, 3);
                    num2 = PhoneNum.Substring(3, 7);
                }

                Dictionary<string, string> datas = new Dictionary<string, string>();
                datas.Add("dbControl", "setMemberUserRegi");
                datas.Add("m_id", HttpUtility.UrlEncode(ID));
                datas.Add("m_pass", HttpUtility.UrlEncode(PW));
                datas.Add("m_pass_confirm", HttpUtility.UrlEncode(CHKPWD));
                datas.Add("m_name", HttpUtility.UrlEncode(Name));
                datas.Add("m_hp1", HttpUtility.UrlEncode(num1));
                datas.Add("m_hp2", HttpUtility.UrlEncode(num2));
                datas.Add("m_email", HttpUtility.UrlEncode(Email));
                datas.Add("partnerIDX", "2");
                datas.Add("partnerID", "examplepartner");
                datas.Add("m_lite_is", "Y");
                datas.Add("m_hardware_no", Module_Main.hdd());
                datas.Add("CONNECTCODE", "PC");
                datas.Add("CLASS", ApiHelper.ClassName);
                string res = WebControllor.POST(datas, ApiHelper.Method + ApiHelper.Host + ApiHelper.ControllerPath);
                if (string.IsNullOrEmpty(res))
                {
                    repData.IsExcept = true;
                    return false;
                }
                JObject JOBJ_RET = JObject.Parse(res);

                if (JOBJ_RET["result"].ToString().Equals("Y"))
                {
                    Module_Main._MainWindow.Dispatcher.Invoke(delegate
                    {
                        Module_Main.ShowMessageBox("", JOBJ_RET["message"].ToString());
                    });
                    repData.resultData = true;
                    return true;
                }
                else
                    Module_Main._MainWindow.Dispatcher.Invoke(delegate
                    {
                        Module_Main.ShowMessageBox("", JOBJ_RET["message"].ToString());
                    });
                repData.IsExcept = true;
                return false;
            }
            catch (System.Threading.ThreadAbortException tae)
            {
                repData.Abort = true;
                return false;
            }
            catch (Exception ex)
            {
                repData.IsExcept = true;
                return false;
            }
        }
        #endregion

        #region 유저 로그인 확인 (제로버전)
        /// <summary>
        /// Logs in and sets the licence state. On "Y" with a non-blank start_datetime it stores the
        /// start and end times and sets IsPay. On "Y" with a blank start_datetime it marks a
        /// first-time user. Each of these then loads the matching payment settings. "MACPAY" asks
        /// whether to pay for this machine and always returns false. Any other answer shows the
        /// server message and returns false.
        /// </summary>
        public static bool UserLogin(string userId, string userPwd)
        {
            RepData repData = new RepData() { resultData = false };
            try
            {
                Dictionary<string, string> datas = new Dictionary<string, string>();
                datas.Add("m_id", HttpUtility.UrlEncode(userId));
                datas.Add("m_pass", HttpUtility.UrlEncode(userPwd));
                datas.Add("dbControl", "setMemberPCUserLoginCk");
                datas.Add("HARDWARE_NO", Module_Main.hdd());
                datas.Add("m_lite_is", "N");
                datas.Add("CONNECTCODE", "PC");
                datas.Add("CLASS", ApiHelper.ClassName);
                string res = WebControllor.POST(datas, ApiHelper.Method + ApiHelper.Host + ApiHelper.ControllerPath);
                if (string.IsNullOrEmpty(res))
                {
                    repData.IsExcept = true;
                    return false;
                }
                JObject JOBJ_RET = JObject.Parse(res);

                if (JOBJ_RET["result"].ToString().Equals("Y"))
                {
                    // When the key is missing, none of the state below is touched, yet the login
                    // still returns true.
                    if (JOBJ_RET["start_datetime"] != null)
                    {
                        if (!string.IsNullOrEmpty(JOBJ_RET["start_datetime"].ToString().Trim()))
                        {
                            Module_Main.IsFirst = false;
                            Module_Main.StartDateTime = JOBJ_RET["start_datetime"].ToString().Trim();
                            Module_Main.EndDateTime = JOBJ_RET["expire_datetime"].ToString().Trim();
                            // DateTime.Compare(now, end) > 0 means the current time is past the
                            // expiry. The negation therefore sets IsPay when now is at or before
                            // EndDateTime. A missing or unparsable expire_datetime throws here,
                            // and the catch returns false after IsFirst and StartDateTime have
                            // already been changed.
                            if (!(DateTime.Compare(DateTime.Now, DateTime.Parse(Module_Main.EndDateTime)) > 0))
                            {
                                Module_Main.IsPay = true;
                            }
                            else
                                Module_Main.IsPay = false;
                            // The "Month" settings are loaded for accounts that already have a
                            // start time, whether or not that time has expired.
                            GetPayInfo("Month", userId, userPwd);
                        }
                        else
                        {
                            Module_Main.IsFirst = true;
                            Module_Main.StartDateTime = "";
                            Module_Main.EndDateTime = "";
                            // A blank start time means no period has begun, so the "First"
                            // settings are loaded.
                            GetPayInfo("First", userId, userPwd);
                        }
                    }
                    repData.resultData = true;
                    return true;
                }
                else if (JOBJ_RET["result"].ToString().Equals("MACPAY"))
                {
                    Module_Main._MainWindow.Dispatcher.Invoke(delegate
                    {
                        // The dialog's answer is read back from the shared Module_Main.MessageBox
                        // flag right after the call, inside the same dispatcher call.
                        Module_Main.ShowMessageBoxYesNo("", "1PC = 1라이센스 입니다.라이센스결제를 진행하여 주세요.무통장입금을 원하실경우 [취소]버튼을 누른후 우측상단[상담하기]를 이용해주세요.\n카드결제를 원하실 경우 [확인]버튼을 눌러주세요.");
                        if (Module_Main.MessageBox)
                        {
                            // The order matters. LoginCHK fills Module_Main.MyInfo and
                            // EndDateTime, and GetPayInfo("MacPay") sets
                            // Module_Main.Product_Price, which the next line reads.
                            LoginCHK(userId, userPwd);
                            GetPayInfo("MacPay", userId, userPwd);
                            // The price string has its commas removed before parsing, so "9,900"
                            // becomes 9900. An empty or non-numeric price makes int.Parse throw,
                            // which leaves Invoke and reaches the outer catch.
                            Win_ZeroPayView pay = new Win_ZeroPayView(int.Parse(Module_Main.Product_Price.Replace(",", string.Empty)));
                            pay.Owner = Module_Main._MainWindow;
                            pay.ShowDialog();
                        }
                    });
                    return false;
                }
                else
                    Module_Main._MainWindow.Dispatcher.Invoke(delegate
                    {
                        Module_Main.ShowMessageBox("", JOBJ_RET["message"].ToString());
                    });
                repData.IsExcept = true;
                return false;
            }
            catch (System.Threading.ThreadAbortException tae)
            {
                repData.Abort = true;
                return false;
            }
            catch (Exception ex)
            {
                repData.IsExcept = true;
                return false;
            }

        }

        #endregion

        #region 로그인 정보 업데이트 (제로버전)
        /// <summary>
        /// Fetches the member record and makes it the current Module_Main.MyInfo. On "Y" it returns
        /// a RepData holding the new MyInfo. Every failure returns null, including a non-"Y"
        /// answer, an empty reply or an exception, so the RepData flags set on those paths never
        /// reach the caller.
        /// </summary>
        public static RepData LoginCHK(string userId, string userPwd)
        {
            RepData repData = new RepData() { resultData = new MyInfo() };
            try
            {
                Dictionary<string, string> datas = new Dictionary<string, string>();
                datas.Add("m_id", HttpUtility.UrlEncode(userId));
                datas.Add("m_pass", HttpUtility.UrlEncode(userPwd));
                datas.Add("dbControl", "setMemberUserLoginCk");
                datas.Add("HARDWARE_NO", Module_Main.hdd());
                datas.Add("m_lite_is", "N");
                datas.Add("CLASS", ApiHelper.ClassName);
                datas.Add("CONNECTCODE", "PC");
                string res = WebControllor.POST(datas, ApiHelper.Method + ApiHelper.Host + ApiHelper.ControllerPath);
                if (string.IsNullOrEmpty(res))
                {
                    repData.IsExcept = true;
                    return null;
                }
                JObject JOBJ_RET = JObject.Parse(res);
                if (JOBJ_RET["result"].ToString().Equals("Y"))
                {
                    MyInfo myInformation = new MyInfo()
                    {
                        start_datetime = JOBJ_RET["start_datetime"].ToString(),
                        MEMCODE = JOBJ_RET["MEMCODE"].ToString(),
                        UNIQCODE = JOBJ_RET["UNIQCODE"].ToString(),
                        period = JOBJ_RET["period"].ToString()
                    };
                    // Must be assigned before ExpireCheck runs, because ExpireCheck reads
                    // Module_Main.MyInfo.MEMCODE.
                    Module_Main.MyInfo = myInformation;
                    Module_Main.MyInfo.expire_datetime = ExpireCheck();
                    // The expiry from the monthly endpoint replaces the login reply's value, and
                    // EndDateTime keeps a copy for other code.
                    Module_Main.EndDateTime = Module_Main.MyInfo.expire_datetime;
                    // ExpireCheck returns null on any failure, which is taken here to mean no paid
                    // period, so IsPay is cleared on the UI thread.
                    if (Module_Main.EndDateTime == null)
                    {
                        Module_Main._MainWindow.Dispatcher.Invoke(delegate
                        {
                            IsPay = false;
                        });
                    }
                    repData.resultData = myInformation;
                    return repData;
                }
                else
                    Module_Main._MainWindow.Dispatcher.Invoke(delegate
                    {
                        Module_Main.ShowMessageBox("", JOBJ_RET["message"].ToString());
                    });
                repData.IsExcept = true;
                return null;
            }
            catch (System.Threading.ThreadAbortException tae)
            {
                repData.Abort = true;
                return null;
            }
            catch (Exception ex)
            {
                repData.IsExcept = true;
                return null;
            }
        }

        #endregion

        #region 결제 정보 가져오기
        /// <summary>
        /// Loads payment settings for a given Type. "First", "Month" and "MacPay" select different
        /// control names on the main controller. "Bank" uses a different control and the get.data
        /// path. An unknown Type leaves dbControl empty and the request is still sent. Results are
        /// stored in Module_Main.Pay_key and, for JSON replies, Module_Main.Product_Price.
        /// </summary>
        public static bool GetPayInfo(string Type, string Id, string PW)
        {
            try
            {
                string type = string.Empty;
                string url = string.Empty;
                string result = Method + Host + ControllerPath;
                if (Type == "First") type = "getSettingInfo";
                if (Type == "Month") type = "getSettingInfo2";
                if (Type == "MacPay") type = "getSettingInfo3";
                if (Type == "Bank")
                {
                    type = "getPaymentKeytMonth";
                    result = Method + Host + "/lib/get.data.siso";
                }
                Dictionary<string, string> datas = new Dictionary<string, string> {
                    { "dbControl", type },
                    { "m_lite_is", "N" },
                    { "CLASS", ApiHelper.ClassName },
                    { "CONNECTCODE", "PC" },
                    { "siteUrl", Host },
                    { "HARDWARE_NO", Module_Main.hdd() },
                    { "m_id", HttpUtility.UrlEncode(Id) },
                    { "m_pass", HttpUtility.UrlEncode(PW) }
                };


                string res = WebControllor.POST(datas, result);
                // A Bank reply is stored raw as the key without JSON parsing. An empty Bank reply
                // falls through to JObject.Parse, which throws, so the catch shows the failure
                // message.
                if (!string.IsNullOrEmpty(res) && Type == "Bank")
                {
                    Module_Main.Pay_key = res;
                    return true;
                }
                JObject JOBJ_RET = JObject.Parse(res);

                // The string cast gives null when "result" is missing, so Equals throws and the
                // catch handles it.
                if (((string)JOBJ_RET["result"]).Equals("Y"))
                {
                    Module_Main.Pay_key = JOBJ_RET["data"]["key"].ToString();

                    Module_Main.Product_Price = JOBJ_RET["data"]["s_price"].ToString();
                    return true;
                }
                else
                    Module_Main.ShowMessageBox("", "정보 불러오기에 실패하였습니다. 프로그램 종료 후 재실행부탁드립니다.");
                return false;
            }
            catch
            {
                Module_Main.ShowMessageBox("", "정보 불러오기에 실패하였습니다. 프로그램 종료 후 재실행부탁드립니다.");
                return false;
            }
        }
        #endregion

        #region 공지사항 가져오기
        /// <summary>
        /// Builds the notice list for board code "2". A non-"Y" answer returns an empty collection
        /// with no flags set. One bad item stops the loop and returns the items read so far, with
        /// Msg and IsExcept set.
        /// </summary>
        public static RepData GetBoardItemDataList()
        {
            RepData repData = new RepData() { resultData = new ObservableCollection<BoardItemData>() };
            try
            {
                Dictionary<string, string> datas = new Dictionary<string, string>();
                datas.Add("dbControl", "getBoardList");
                datas.Add("BCODE", "2");
                string res = WebControllor.POST(datas, ApiHelper.Method + ApiHelper.Host + ApiHelper.ControllerPath);
                JObject parse = JObject.Parse(res);

                if (parse["result"].ToString().Equals("Y"))
                {
                    foreach (var response in parse["data"])
                    {
                        try
                        {
                            // Titles have newlines replaced by spaces so each fits on one line.
                            // The date is parsed with DateTime.Parse using the current culture and
                            // reformatted as yyyy-MM-dd, dropping the time of day.
                            BoardItemData boardItemData = new BoardItemData()
                            {
                                b_idx = response["b_idx"].ToString(),
                                b_title = response["b_title"].ToString().Replace("\n", " "),
                                b_contents = response["b_contents"].ToString(),
                                b_regdate = DateTime.Parse(response["b_regdate"].ToString()).ToString("yyyy-MM-dd"),
                                b_hits = response["b_hits"].ToString()
                            };
                            (repData.resultData as ObservableCollection<BoardItemData>).Add(boardItemData);
                        }
                        catch (System.Threading.ThreadAbortException tae)
                        {
                            repData.Abort = true;
                            return repData;
                        }

                        catch (Exception ex)
                        {
                            // Items added before the failing one stay in resultData, so callers
                            // get a partial list along with the error flag.
                            repData.Msg = ex.ToString();
                            repData.IsExcept = true;
                            return repData;
                        }
                    }
                }
                return repData;
            }
            catch (System.Threading.ThreadAbortException tae)
            {
                repData.Abort = true;
                return repData;
            }

            catch (Exception ex)
            {
                // Only this outer failure path writes the exception text to the program's error
                // log; the per-item path fills Msg instead.
                Module_Main.SaveExceptionMessage(ex.ToString());
                repData.IsExcept = true;
                return repData;
            }
        }
        #endregion

        #region 러닝 타임 체크
        /// <summary>
        /// Polls the member's payment status forever, so it must run on a thread of its own. It
        /// ends only when an exception is thrown, including a ThreadAbortException or any parse or
        /// network error, and it swallows that exception. "MONTHUSEPAY" stores PAYCODE, "PAY"
        /// clears IsPay, and "Y" changes nothing. IsPay is never set back to true here.
        /// </summary>
        public static void PayCheck()
        {
            try
            {
                while (true)
                {
                    Dictionary<string, string> datas = new Dictionary<string, string> {
                        { "dbControl", "memberPayCk" },
                        {"_APP_MEM_IDX", Module_Main.MyInfo.MEMCODE },
                        { "CLASS", ApiHelper.ClassName },
                        { "CONNECTCODE", "PC" },
                        { "siteUrl", Host },
                        { "m_lite_is", "Y" }
                    };
                    string res = WebControllor.POST(datas, Method + Host + ControllerPath);
                    JObject JOBJ_RET = JObject.Parse(res);
                    if (((string)JOBJ_RET["result"]).Equals("Y"))
                    {
                    }
                    else if (((string)JOBJ_RET["result"]).Equals("MONTHUSEPAY"))
                    {
                        ApiHelper.PayCode = (string)JOBJ_RET["PAYCODE"];
                    }
                    else if (((string)JOBJ_RET["result"]).Equals("PAY"))
                    {
                        IsPay = false;
                    }
                    // 1,800,000 ms is 30 minutes. The sleep comes after each check, so the first
                    // check runs as soon as the method starts.
                    System.Threading.Thread.Sleep(1800000);
                }
            }
            catch (System.Threading.ThreadAbortException tae) { }

            catch (Exception ex)
            {
            }
        }
        #endregion

        #region 유효기간 체크
        /// <summary>
        /// Returns the monthly expiry string from "expire_datetime_month". It returns null on any
        /// failure, including a missing key, which makes ToString throw. LoginCHK relies on that
        /// null to clear IsPay. MyInfo must be set before this call.
        /// </summary>
        public static string ExpireCheck()
        {
            try
            {
                Dictionary<string, string> datas = new Dictionary<string, string> {
                    { "dbControl", "getExpireDatetimeMonth" },
                    {"_APP_MEM_IDX", Module_Main.MyInfo.MEMCODE },
                    { "CLASS", ApiHelper.ClassName },
                    { "CONNECTCODE", "PC" },
                    { "siteUrl", Host },
                    { "m_lite_is", "Y" }
                };
                string res = WebControllor.POST(datas, Method + Host + ControllerPath);
                JObject JOBJ_RET = JObject.Parse(res);
                return JOBJ_RET["expire_datetime_month"].ToString();
            }
            catch (System.Threading.ThreadAbortException tae)
            {
                return null;
            }

            catch (Exception ex)
            {
                return null;
            }
        }
        #endregion

        #region 결제 정보 가져오기
        /// <summary>
        /// Loads the bank account details for manual payment into a BankInformation. A non-"Y"
        /// answer returns the empty BankInformation created at the start, with no flags set. A
        /// missing field inside "data" sets Msg and IsExcept.
        /// </summary>
        public static RepData GetBankInfo()
        {
            RepData repData = new RepData() { resultData = new BankInformation() };
            try
            {
                Dictionary<string, string> datas = new Dictionary<string, string>();
                datas.Add("dbControl", "getBankInfo");
                string res = WebControllor.POST(datas, ApiHelper.Method + ApiHelper.Host + ApiHelper.ControllerPath);
                JObject response = JObject.Parse(res);
                if (response["result"].ToString().Equals("Y"))
                {
                    try
                    {
                        BankInformation bankinfo = new BankInformation()
                        {
                            account_holder = response["data"]["account_holder"].ToString(),
                            account_number = response["data"]["account_number"].ToString(),
                            bank_name = response["data"]["bank_name"].ToString(),
                            qr = response["data"]["di_kakao_url"].ToString()
                        };
                        // The qr field is filled from a URL field in the reply, not from the
                        // account data.
                        repData.resultData = bankinfo;
                    }
                    catch (Exception ex)
                    {
                        repData.Msg = ex.ToString();
                        repData.IsExcept = true;
                        return repData;
                    }
                }
                return repData;
            }
            catch (System.Threading.ThreadAbortException tae)
            {
                repData.Abort = true;
                return repData;
            }

            catch (Exception ex)
            {
                repData.IsExcept = true;
                return repData;
            }
        }
        #endregion
    }
}
