/*
 * Holds the login host, port, resource host and update URL in one URLItem, which is filled with
 * fixed defaults on first access. The forwarding properties read or overwrite those fields, and
 * two URLs are built from the resource host. Relative path fragments for configuration files are
 * kept as readonly strings.
 */
using System;
using UnityEngine;


namespace com.think.url
{
    /// <summary>
    /// 每条url类
    /// </summary>
    public class URLItem
    {
        public URLItem(){}

        /// <summary>
        /// 登陆主机的路径
        /// </summary>
        public string LoginServerIp { get; set; }

        /// <summary>
        /// 登陆端口
        /// </summary>
        public int LoginServerPort { get; set; }

        /// <summary>
        /// 资源服务器的路径
        /// </summary>
        public string ResourceServerHost { get; set; }

        /// <summary>
        /// apk的更新路径
        /// </summary>
        public string MUpdateApkUrl { get; set; }
    }



    /// <summary>
    /// url的路径选择
    /// </summary>
    public class URLSelector
    {
        private URLSelector() { }
        public static readonly URLSelector instance = new URLSelector();
        public readonly string VERSION_CONFIG_FILE_NAME = ("vc/index");
        #region 配置文件

        /// <summary>
        /// These are readonly instance fields, not const, so each is read through
        /// URLSelector.instance.
        /// </summary>
        public readonly string configFileName = ("/v_i.jso"); //这些数据保存在本地
        public readonly string configPublisher = ("resouce/publisher_");
        public readonly string testVersion = ("test/");
        public readonly string configV = ("resouce/");
        #endregion
        #region 版本资源路径 （每种类型必须配置）

        /// <summary>
        /// Built on each read, so it follows any later change to ResourceServerHost.
        /// </summary>
        public String version_check_Url { get { return ResourceServerHost + "checktest.txt"; } }
        #endregion

        #region 其他类型资源路径（非必须配置）

        //生成后台客户端url
        public String tUpdateApkUrl { get { return ResourceServerHost + "publisher_#/checkversion.txt"; } }
        #endregion

        /// <summary>
        /// Null until Current is first read; prepareData then creates the one shared instance.
        /// </summary>
        private URLItem _current;
        private void prepareData()
        {
            _current = new URLItem();
            _current.LoginServerIp = "login.game.example";
            _current.LoginServerPort = 8001;
            _current.ResourceServerHost = "http://res.game.example/";
            _current.MUpdateApkUrl = "http://res.game.example/publisher_#/checkversion.txt";
        }

        public URLItem Current
        {
            get
            {
                // Every forwarding property goes through Current, so even a setter first creates
                // the defaults and then overrides one field.
                if (_current == null)
                    prepareData();
                return _current;
            }
        }

        /// <summary>
        /// 登陆主机的路径
        /// </summary>
        public string LoginServerIp
        {
            get { return Current.LoginServerIp; }
            // Changes apply to the shared URLItem, so Current and all later reads see them.
            set { Current.LoginServerIp = value; }
        }

        /// <summary>
        /// 登陆端口
        /// </summary>
        public int LoginServerPort
        {
            get { return Current.LoginServerPort; }
            set { Current.LoginServerPort = value; }
        }

        /// <summary>
        /// 资源服务器的路径
        /// </summary>
        public string ResourceServerHost
        {
            get { return Current.ResourceServerHost; }
            set { Current.ResourceServerHost = value; }
        }

        /// <summary>
        /// apk的更新路径
        /// </summary>
        public string MUpdateApkUrl
        {
            get { return Current.MUpdateApkUrl; }
            set { Current.MUpdateApkUrl = value; }
        }
    }
}
