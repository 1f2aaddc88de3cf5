/*
 * Stand-in for the member server that ApiHelper posts to (the vendor's server cannot be had
 * here). An HttpListener on 127.0.0.1 at the port given as the first argument answers
 * /lib/control.siso/, /lib/db.confirm.siso/ and /lib/get.data.siso by the form field dbControl.
 * Members are kept in memory while it runs. Its notices, terms, bank account, newest version and
 * price come from data.json beside it. The licence stays in force: the PC licence check always
 * answers MACPAY, and billing stays unpaid (a payment key is handed out, nothing is ever paid).
 */
using System.Net;
using System.Text;
using System.Text.Json.Nodes;

int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
JsonNode data = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.json")));
List<Member> members = new List<Member>();
Random random = new Random();

HttpListener listener = new HttpListener();
listener.Prefixes.Add("http://127.0.0.1:" + port + "/lib/");
listener.Start();
Console.WriteLine("member server on http://127.0.0.1:" + port);

while (true)
{
    HttpListenerContext context = listener.GetContext();
    try
    {
        string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
        Dictionary<string, string> form = new Dictionary<string, string>();
        foreach (string pair in body.Split('&', StringSplitOptions.RemoveEmptyEntries))
        {
            int eq = pair.IndexOf('=');
            form[eq < 0 ? pair : pair[..eq]] = eq < 0 ? "" : WebUtility.UrlDecode(pair[(eq + 1)..]);
        }
        string answer;
        lock (members)
            answer = Answer(form.GetValueOrDefault("dbControl", ""), key => form.GetValueOrDefault(key, "").Trim());
        Console.WriteLine(context.Request.Url.AbsolutePath + " " + form.GetValueOrDefault("dbControl") + " -> " + answer);
        byte[] reply = Encoding.UTF8.GetBytes(answer);
        context.Response.ContentType = "application/json; charset=utf-8";
        context.Response.OutputStream.Write(reply, 0, reply.Length);
        context.Response.Close();
    }
    catch (Exception ex)
    {
        // One request's failure (e.g. a client that left before its answer) does not stop the server.
        Console.WriteLine("request failed: " + ex.Message);
    }
}

string Answer(string dbControl, Func<string, string> field)
{
    Member login = members.FirstOrDefault(m => m.Id == field("m_id") && m.Password == field("m_pass"));
    switch (dbControl)
    {
        case "getStartNewCheck":
            return new JsonObject { ["ver_lite"] = (string)data["ver_lite"], ["updateFile"] = (string)data["updateFile"] }.ToJsonString();
        case "getTerm":
            return new JsonObject { ["term"] = (string)data["term"] }.ToJsonString();
        case "getBankInfo":
            return Reply("Y", null, ("data", data["bank"].DeepClone()));
        case "getBoardList":
            return Reply("Y", null, ("data", data["notices"].DeepClone()));
        case "duplicationMemberIDCK":
            return field("m_id") == "" || members.Any(m => m.Id == field("m_id"))
                ? Reply("N", "사용할 수 없는 아이디입니다.") : Reply("Y", "사용 가능한 아이디입니다.");
        case "memberEMAILConfirm":
            return field("m_email") == "" || members.Any(m => m.Email == field("m_email"))
                ? Reply("N", "사용할 수 없는 이메일입니다.") : Reply("Y", "사용 가능한 이메일입니다.");
        case "setCustomerMemberOTPPC":
            if (field("FROMTEL") == "")
                return Reply("N", "휴대폰 번호를 입력해 주세요.");
            // No text message can be sent from here, so the fresh code is also told in the answer.
            string code = random.Next(100000, 1000000).ToString();
            return Reply("Y", "인증번호 " + code + " 가 발송되었습니다.", ("NUM", code));
        case "setMemberUserRegi":
            if (field("m_id") == "" || members.Any(m => m.Id == field("m_id")))
                return Reply("N", "사용할 수 없는 아이디입니다.");
            if (field("m_email") == "" || members.Any(m => m.Email == field("m_email")))
                return Reply("N", "사용할 수 없는 이메일입니다.");
            if (field("m_pass") == "" || field("m_pass") != field("m_pass_confirm"))
                return Reply("N", "비밀번호가 일치하지 않습니다.");
            if (field("m_name") == "" || field("m_hp1") == "" || field("m_hp2") == "")
                return Reply("N", "이름과 휴대폰 번호(숫자 10~11자리)를 입력해 주세요.");
            members.Add(new Member
            {
                Id = field("m_id"), Password = field("m_pass"), Name = field("m_name"),
                Phone = field("m_hp1") + field("m_hp2"), Email = field("m_email"), Code = (members.Count + 1).ToString()
            });
            return Reply("Y", "회원가입이 완료되었습니다.");
        case "getMemberIDFind":
            Member byPhone = members.FirstOrDefault(m => m.Name == field("m_name") && m.Phone == field("m_hp"));
            return byPhone == null ? Reply("N", "일치하는 회원이 없습니다.") : Reply("Y", null, ("userid", byPhone.Id));
        case "getFindMemberPW":
            Member found = members.FirstOrDefault(m => m.Name == field("m_name") && m.Email == field("m_email") && m.Phone == field("m_hp"));
            if (found == null)
                return Reply("N", "일치하는 회원이 없습니다.");
            found.Password = Guid.NewGuid().ToString("N")[..8];
            return Reply("Y", "임시 비밀번호는 " + found.Password + " 입니다.");
        case "setMemberPCUserLoginCk":
            // The licence check: this PC never holds a licence here.
            return login == null ? Reply("N", "아이디 또는 비밀번호가 일치하지 않습니다.") : Reply("MACPAY", null);
        case "setMemberUserLoginCk":
            return login == null ? Reply("N", "아이디 또는 비밀번호가 일치하지 않습니다.")
                : Reply("Y", null, ("start_datetime", ""), ("MEMCODE", login.Code), ("UNIQCODE", login.Id), ("period", "0"));
        case "getExpireDatetimeMonth":
            return Reply("N", "결제 내역이 없습니다.");
        case "memberPayCk":
            return Reply("PAY", null);
        case "getSettingInfo":
        case "getSettingInfo2":
        case "getSettingInfo3":
            return Reply("Y", null, ("data", new JsonObject { ["key"] = Guid.NewGuid().ToString("N"), ["s_price"] = (string)data["s_price"] }));
        case "getPaymentKeytMonth":
            return Guid.NewGuid().ToString("N");
        case "setPurchageBankSMSSendPC":
            Console.WriteLine("bank transfer requested by member " + field("MEMCODE") + " on PC " + field("HARDWARE_NO"));
            return Reply("Y", "무통장입금 요청이 접수되었습니다. 입금이 확인되면 이용하실 수 있습니다.");
        default:
            return Reply("N", "알 수 없는 요청입니다.");
    }
}

static string Reply(string result, string message, params (string Key, JsonNode Value)[] more)
{
    JsonObject reply = new JsonObject { ["result"] = result };
    if (message != null)
        reply["message"] = message;
    foreach ((string key, JsonNode value) in more)
        reply[key] = value;
    return reply.ToJsonString();
}

class Member
{
    public string Id, Password, Name, Phone, Email, Code;
}
