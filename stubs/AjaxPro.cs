// Stand-in for AjaxPro (Ajax.NET Professional), which no package registry serves: only what the site calls.
// RegisterTypeForAjax writes a script defining <full type name>.<method>(args..., callback) for each [AjaxMethod];
// the call posts its arguments as JSON to ajaxpro/<type>,<assembly>.ashx, and AjaxHandler runs the method and
// answers its result as JSON, handed to the callback as { value: result }.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.UI;

namespace AjaxPro
{
    [AttributeUsage(AttributeTargets.Method)]
    public class AjaxMethodAttribute : Attribute
    {
    }

    public static class Utility
    {
        public static void RegisterTypeForAjax(Type type)
        {
            Page page = (Page)HttpContext.Current.Handler;
            string url = page.ResolveUrl("~/ajaxpro/" + type.FullName + "," + type.Assembly.GetName().Name + ".ashx");
            StringBuilder sb = new StringBuilder("<script type='text/javascript'>");
            sb.Append("window.AjaxPro = window.AjaxPro || { call: function (url, method, args, callback) { var x = new XMLHttpRequest(); x.open('POST', url, true); x.setRequestHeader('X-AjaxPro-Method', method);");
            sb.Append(" x.onreadystatechange = function () { if (x.readyState == 4 && callback) callback(x.status == 200 ? { value: JSON.parse(x.responseText) } : { value: null, error: x.responseText }); }; x.send(JSON.stringify(args)); } };");
            sb.AppendFormat("(function () {{ var o = window; '{0}'.split('.').forEach(function (n) {{ o = o[n] = o[n] || {{}}; }});", type.FullName);
            foreach (MethodInfo method in type.GetMethods())
            {
                if (!method.IsDefined(typeof(AjaxMethodAttribute), false)) continue;
                List<string> names = new List<string>();
                List<string> args = new List<string>();
                foreach (ParameterInfo p in method.GetParameters())
                {
                    names.Add(p.Name);
                    args.Add(p.Name + ": " + p.Name);
                }
                names.Add("callback");
                // The generated proxy always calls asynchronously and returns nothing, so a call
                // made without a callback loses its result; AjaxPro itself makes a synchronous
                // call when no callback is given and returns the response object.
                sb.AppendFormat(" o.{0} = function ({1}) {{ AjaxPro.call('{2}', '{0}', {{ {3} }}, callback); }};", method.Name, string.Join(", ", names), url, string.Join(", ", args));
            }
            sb.Append(" })();</script>");
            page.ClientScript.RegisterClientScriptBlock(typeof(Utility), type.FullName, sb.ToString());
        }
    }

    public class AjaxHandler : IHttpHandler
    {
        public bool IsReusable
        {
            get { return true; }
        }

        public void ProcessRequest(HttpContext context)
        {
            string name = Path.GetFileNameWithoutExtension(context.Request.Path);
            Type type = Type.GetType(name, true);
            MethodInfo method = type.GetMethod(context.Request.Headers["X-AjaxPro-Method"] ?? "");
            if (method == null || !method.IsDefined(typeof(AjaxMethodAttribute), false))
            {
                throw new HttpException(404, "No AjaxMethod of that name");
            }
            JavaScriptSerializer json = new JavaScriptSerializer();
            Dictionary<string, object> posted = json.Deserialize<Dictionary<string, object>>(new StreamReader(context.Request.InputStream).ReadToEnd()) ?? new Dictionary<string, object>();
            ParameterInfo[] parameters = method.GetParameters();
            object[] values = new object[parameters.Length];
            for (int i = 0; i < parameters.Length; i++)
            {
                object value;
                if (posted.TryGetValue(parameters[i].Name, out value) && value != null)
                {
                    values[i] = Convert.ChangeType(value, parameters[i].ParameterType);
                }
            }
            object result = method.Invoke(Activator.CreateInstance(type), values);
            context.Response.ContentType = "application/json";
            context.Response.Write(json.Serialize(result));
        }
    }
}
