/*
 * Reads dental work orders from SQL Server and folds the flat joined rows into OrderDetail,
 * ProductDetail and OrderStatDetail objects, along with order counts, product kind lists and
 * missing-tooth positions. The constructor takes a connection and a command from ConnectionInit.
 * Every method then opens that connection, sets one query made of fixed SQL plus a caller
 * condition appended after "WHERE 1 = 1 ", reads the rows and closes the connection in finally.
 * The folding methods rely on ORDER BY to keep the rows of one order, area, hospital or doctor
 * together. They flush a group when its key changes and flush the last group after the loop.
 */
using System;
using System.Data.SqlClient;
using DentalLibrary.currentException;
using System.Collections;
namespace DentalLibrary.order
{
    /// <summary>
    /// One instance holds one connection, one command and one reader. Every public method runs a
    /// complete open, query, read and close cycle on them, and nothing read by one call is kept for
    /// the next.
    /// </summary>
    public class OrderDB
    {
        /// <summary>
        /// Opened at the start of every query method and closed in that method's finally block.
        /// Opening an SqlConnection that is already open throws, so one instance must finish a call
        /// before the next call starts.
        /// </summary>
        private SqlConnection con;   //连接
        /// <summary>
        /// Shared by all methods. Each method overwrites CommandText and Connection, and the
        /// parameterised ones clear Parameters first, so nothing set by an earlier call is relied
        /// on.
        /// </summary>
        private SqlCommand cmd;      //命令
        /// <summary>
        /// Holds the reader of the most recent query. It is replaced on every ExecuteReader, so a
        /// reader from an earlier call cannot be reused once another method has run.
        /// </summary>
        private SqlDataReader rd;    //读取数据

        /// <summary>
        /// 订单操作类构造函数
        /// </summary>
        /// <param name="connInit">连接对象</param>
        public OrderDB(ConnectionInit connInit) {

            // The three calls run in order: the connection, then its connection string, then the
            // command that every query method binds to this connection.
            try {
                this.con = connInit.getConnection();                  //连接实例化
                // The connection string from ConnectionInit is assigned explicitly, replacing
                // whatever the returned connection object carried.
                this.con.ConnectionString = connInit.getConnectionString();   //连接字符串     
                this.cmd = connInit.getCommand();                    //Command对象实例化

            } catch (Exception e1) { //捕获异常
                // Any failure in the three calls goes to
                // CurrentException.throwsCanNotCreateConnectionException. If that handler returns,
                // the fields not reached before the failure are still null.
                CurrentException.throwsCanNotCreateConnectionException(e1); //连接数据库失败      
            }

        }

        /// <summary>
        /// 查询订单数量
        /// </summary>
        /// <param name="sqlConditionStr">sql附加条件</param>
        /// <returns>返回订单数量</returns>
        public int getOrderCount(String sqlConditionStr) {
            // Starts at 0 and is returned as 0 when the query yields no row or when the catch
            // handler returns instead of throwing.
            int ordersCount = 0;
            try {
                // The connection is opened here and closed in finally, so each call gets its own
                // open and close cycle.
                con.Open();
                // Counts joined rows that match the condition. The FROM clause and the mprocedure
                // and hospital joins are the same as in the id subqueries of selectOrdersInfoList,
                // so one condition string that refers to e, mp or h fits both and the count
                // follows the same filter as the paging. sqlConditionStr is pasted after "WHERE 1
                // = 1 " without change, so it must be empty or begin with a connective such as "
                // AND ".
                String strSql = "SELECT COUNT(0) FROM mechanic e " +
                    "LEFT JOIN mprocedure mp ON e.id = mp.mid AND mp.isfinished = 0 " +
                    "LEFT JOIN hospital h ON h.name = e.hname " +
                    "WHERE 1 = 1 " + sqlConditionStr;

                
                // This command text carries no parameters. The Parameters collection is not
                // cleared here, so it still holds whatever the previous method added.
                cmd.CommandText = strSql;
                cmd.Connection = con;
                rd = cmd.ExecuteReader();
                // The COUNT query returns one row. The loop keeps the last value read, and with no
                // row ordersCount stays 0.
                while (rd.Read()) {
                    // The value goes through its string form, so int.Parse receives the provider's
                    // text of the count.
                    ordersCount = int.Parse(rd[0].ToString());
                }
                // The reader is closed only on the success path. On failure, the finally block
                // still closes the connection.
                rd.Close();

            } catch (Exception e1) { //捕获异常
                // If the handler returns instead of throwing, execution continues after the try
                // and the method returns the count read so far, usually 0.
                CurrentException.throwsSelectException(e1);         //查询出错异常
            } finally {
                // Closing in finally releases the connection even when the query or the parse
                // throws. The state check skips Close when Open itself never succeeded.
                if (con.State == System.Data.ConnectionState.Open)
                    con.Close();
            }
            // The count of joined rows for the condition, which callers can divide by a page size
            // to size the paging of selectOrdersInfoList.
            return ordersCount;
        }


        /// <summary>
        /// 按条件查询订单列表  对应查询模块：逐页查询显示订单  显示订单
        /// </summary>
        /// <param name="pageNow">当前页码</param>
        /// <param name="eachRecords">一页显示记录数</param>
        /// <param name="sqlConditionStr">sql附加条件</param>
        /// <param name="country">国家</param>
        /// <returns>返回操作结果（订单信息）</returns>
        public ArrayList selectOrdersInfoList(int pageNow, int eachRecords, String sqlConditionStr, String country) {

            // Filled with one OrderDetail per order on the requested page, in e.id order. It stays
            // empty when nothing matches.
            ArrayList ordersList = new ArrayList();

            // Everything from Open to rd.Close is inside the try, so any failure, including a cast
            // or parse of a row value, ends in the single catch below.
            try {
                con.Open();
                ArrayList ordersProducts;

                OrderDetail orders;
                ProductDetail products;
                // Selects all detail rows of one page of orders. The inner TOP ((pageNow - 1) *
                // eachRecords) subquery lists the ids of earlier pages. The middle TOP eachRecords
                // query takes the next ids not in that list, and the outer query fetches every
                // joined row for those ids. Example: pageNow 3 with eachRecords 10 skips the first
                // 20 ids by e.id and keeps ids 21 to 30. With pageNow 1 the inner query is TOP 0,
                // so nothing is skipped. sqlConditionStr appears in both subqueries, so skipping
                // and taking use the same filtered, id-ordered set.
                String strSql = "SELECT e.id, ISNULL(e.factureno, '') AS orderno, ISNULL(e.customnum, '') AS ordercustomerno, ISNULL(e.area, '') AS orderarea, ISNULL(e.hname, '') AS orderhospital, ISNULL(e.dname, '') AS orderdoctor, " +
                                "ISNULL(e.pname, '') AS orderpatient, ISNULL(e.acceptdate, '') AS orderacceptdate, ISNULL(e.finished, 0) AS orderfinished, ISNULL(e.needsend, 0) AS orderSendState, ISNULL(e.sub, 0.0) AS ordersub, " +
                                "ISNULL(priced, 0.0) AS orderpriced, ISNULL(e.sendman, '') AS ordersalesman, ISNULL(e.deliverdate, '') AS orderdeliverdate, ISNULL(e.boxno, '') AS orderboxno, ISNULL(e.finishdate, '') AS orderfinishdate, " +
                                "ISNULL(e.sendtime, '') AS ordersendtime, ISNULL(e.remark, '') AS orderRemark, ISNULL(prokind, '') AS orderType, ISNULL(mquality, '') AS ordertryintype, ISNULL(trystate, '') AS ordertryinstate, " +
                                "ISNULL(redokind, '') AS orderredokind, ISNULL(isfree, '') AS orderisfree, f.fdate AS orderpaiddate, ISNULL(mp.dname, '') AS orderdept, ISNULL(d.toothkind, '') AS product, " +
                                "ISNULL(d.tposition, '') AS productposition, ISNULL(d.color, '') AS productcolor, ISNULL(price, 0.0) AS productprice, ISNULL(b.mname, '') AS material, ISNULL(b.mcount, 0) AS materialcount, " +
                                "ISNULL(p.fname, '') AS productForeignName, ISNULL(bl.start, 0) AS lostToothPosition FROM mechanic e " +
                                "LEFT JOIN mdetail d ON e.id = d.mid " +
                                "LEFT JOIN countryp p ON p.pname = d.toothkind AND p.cname = @country " +
                                "LEFT JOIN mfinance f ON e.id = f.mid " +
                                "LEFT JOIN mprocedure mp ON e.id = mp.mid AND isfinished = 0 " +
                                "LEFT JOIN binmaterial b ON e.id = b.mid AND d.toothkind = b.proname " +
                                "LEFT JOIN bridgeandlost bl ON bl.mid = e.id AND bl.kind = 1 AND bl.start = d.tposition AND bl.proname = d.toothkind " +
                                "LEFT JOIN hospital h ON h.name = e.hname " +
                                "WHERE e.id IN(SELECT TOP " + eachRecords + " e.id FROM mechanic e " +
                                "LEFT JOIN mprocedure mp ON e.id = mp.mid AND mp.isfinished = 0 " +
                                "LEFT JOIN hospital h ON h.name = e.hname " +
                                "WHERE e.id NOT IN (SELECT TOP " + ((pageNow - 1) * eachRecords) + " e.id FROM mechanic e " +
                                "LEFT JOIN mprocedure mp ON e.id = mp.mid AND mp.isfinished = 0 " +
                                "LEFT JOIN hospital h ON h.name = e.hname " +
                                "WHERE 1 = 1 " + sqlConditionStr + " ORDER BY e.id) " +
                                sqlConditionStr + " ORDER BY e.id) ORDER BY e.id, d.toothkind";


                // One order can yield several rows: one per mdetail line, multiplied by any
                // matching mfinance, binmaterial and bridgeandlost rows. mprocedure joins only
                // steps with isfinished = 0 and supplies the department name. The final ORDER BY
                // e.id, d.toothkind is what the folding loop below depends on.
                cmd.CommandText = strSql;
                cmd.Connection = con;
                // cmd is shared between methods, so parameters left from an earlier call are
                // removed before @country is added. Otherwise the collection could hold the same
                // name twice.
                cmd.Parameters.Clear();
                // A null parameter value is replaced by an empty string so that @country always
                // has a value. The countryp join then looks for cname = ''. Products with no
                // countryp match still appear, with productForeignName '' through ISNULL.
                cmd.Parameters.AddWithValue("@country", country ?? "");
                rd = cmd.ExecuteReader();
                // The non-t variables hold the pending order and its pending product, which are
                // not yet written into objects. The t variables below receive the row just read.
                // The DateTime variables have no initial value; the first row assigns them inside
                // the if below before any flush reads them.
                string count = ""; //id
                string orderNo = ""; //单号                
                string orderCustomerNo = ""; //客户单号
                string orderArea = ""; // 地区
                string orderHospital = ""; //医院
                string orderDoctor = ""; //医生
                string orderPatient = ""; //患者
                DateTime orderAcceptTime; //收件日期
                int orderFinished = 0; // 是否完成
                int orderSendState = 0;  //快递状态
                double orderSub = 0.0; // 预制
                double orderPriced = 0.0; //已制
                string orderSalesman = ""; //送件人
                DateTime orderDeliverDay; //纳期
                string orderBoxNO = ""; //盒号
                string orderPaidDay; //付款日期
                string orderDept = ""; //部门
                DateTime orderFinishDate; //完成日期
                DateTime orderSendDate; //快递日期
                string orderRemark = ""; //备注
                string orderType = ""; //操作
                string orderTryInType = ""; //试戴类型
                string orderTryInState = ""; //试戴的状态
                string orderIsFree = ""; //是否收费
                string orderRedoKind = ""; //重做

                string product = ""; // 产品种类
                string productForeignName = ""; //产品外文名
                string productPosition = ""; // 产品部位
                string lostToothPosition = ""; //缺牙部位
                string productColor = ""; // 产品颜色
                double productPrice = 0.0; // 产品价格
                string material = ""; // 材质
                double materialCount = 0.0; //重量

                string tcount = ""; //id
                string torderNo = ""; //单号                
                string torderCustomerNo = ""; //客户单号
                string torderArea = ""; // 地区
                string torderHospital = ""; //医院
                string torderDoctor = ""; //医生
                string torderPatient = ""; //患者
                DateTime torderAcceptTime; //收件日期
                int torderFinished = 0; // 是否完成
                int torderSendState = 0;  //快递状态
                double torderSub = 0.0; // 预制
                double torderPriced = 0.0; //已制
                string torderSalesman = ""; //送件人
                DateTime torderDeliverDay; //纳期
                string torderBoxNO = ""; //盒号
                string torderPaidDay; //付款日期
                string torderDept = ""; //部门
                DateTime torderFinishDate; //完成日期
                DateTime torderSendDate; //快递日期
                string torderRemark = ""; //备注
                string torderType = ""; //操作
                string torderTryInType = ""; //试戴类型
                string torderTryInState = ""; //试戴的状态
                string torderIsFree = ""; //是否收费
                string torderRedoKind = ""; //重做

                string tproduct = ""; // 产品种类
                string tproductForeignName = ""; //产品外文名
                string tproductPosition = ""; // 产品部位
                string tlostToothPosition = ""; //缺牙部位
                string tproductColor = ""; // 产品颜色
                double tproductPrice = 0.0; // 产品价格
                string tmaterial = ""; // 材质
                double tmaterialCount = 0.0; //重量
                /////////////////////////////////////////////////////
                count = "";
                orderNo = "";
                orderCustomerNo = "";
                orderArea = "";
                orderHospital = "";
                orderDoctor = "";
                orderPatient = "";
                orderFinished = 0;
                orderSendState = 0;
                orderSub = 0.0;
                orderPriced = 0.0;
                orderSalesman = "";
                orderBoxNO = "";
                orderPaidDay = "";
                orderDept = "";
                orderRemark = "";
                orderType = "";
                orderTryInType = "";
                orderTryInState = "";
                orderIsFree = "";
                orderRedoKind = "";

                product = "";
                productForeignName = "";
                productPosition = "";
                lostToothPosition = "";
                productColor = "";
                productPrice = 0.0;
                material = "";
                materialCount = 0.0;
                ////////////////////////////////////////////////////
                if (rd.Read()) {
                    
                    // The first row seeds the pending order and its first product. With no rows at
                    // all, the else branch only prints to the console and the returned list stays
                    // empty.
                    ordersProducts = new ArrayList();
                    //////////////////////////
                    count = rd["id"].ToString();
                    orderNo = rd["orderno"].ToString();
                    orderCustomerNo = rd["ordercustomerno"].ToString();
                    orderArea = rd["orderarea"].ToString();
                    orderHospital = rd["orderhospital"].ToString();
                    orderDoctor = rd["orderdoctor"].ToString();
                    orderPatient = rd["orderpatient"].ToString();
                    // ISNULL(e.acceptdate, '') turns a missing date into the datetime that SQL
                    // Server makes from an empty string, 1900-01-01. A missing date therefore
                    // arrives as that DateTime rather than DBNull, and the direct cast works.
                    orderAcceptTime = (DateTime)rd["orderacceptdate"];
                    orderFinished = int.Parse(rd["orderfinished"].ToString());
                    orderSendState = int.Parse(rd["ordersendstate"].ToString());
                    orderSub = double.Parse(rd["ordersub"].ToString());
                    orderPriced = double.Parse(rd["orderpriced"].ToString());
                    orderSalesman = rd["ordersalesman"].ToString();
                    orderDeliverDay = (DateTime)rd["orderdeliverdate"];
                    orderBoxNO = rd["orderboxno"].ToString();
                    orderDept = rd["orderdept"].ToString();
                    // orderpaiddate has no ISNULL in the query, so an order without an mfinance
                    // row gives DBNull. DBNull.ToString is an empty string, which is how an unpaid
                    // order ends up with orderPaidDay "".
                    orderPaidDay = rd["orderpaiddate"].ToString();
                    orderFinishDate = (DateTime)rd["orderfinishdate"];
                    orderSendDate = (DateTime)rd["ordersendtime"];
                    orderRemark = rd["orderremark"].ToString();
                    orderType = rd["ordertype"].ToString();
                    orderTryInType = rd["ordertryintype"].ToString();
                    orderTryInState = rd["ordertryinstate"].ToString();
                    orderIsFree = rd["orderisfree"].ToString();
                    orderRedoKind = rd["orderredokind"].ToString();

                    product = rd["product"].ToString();
                    productForeignName = rd["productforeignname"].ToString();
                    productPosition = rd["productposition"].ToString();
                    lostToothPosition = rd["losttoothposition"].ToString();
                    productColor = rd["productcolor"].ToString();
                    productPrice = double.Parse(rd["productprice"].ToString());
                    material = rd["material"].ToString();
                    // ISNULL(b.mcount, 0) gives 0 when there is no binmaterial match, so the parse
                    // gets "0" rather than an empty string.
                    materialCount = double.Parse(rd["materialcount"].ToString());

                    /////////////////////////
                    while (rd.Read()) {
                        // Each later row is copied into the t variables before anything is
                        // flushed. It can then be compared with the pending order and product
                        // while the pending values stay intact. The reset to defaults is
                        // overwritten by the reads that follow.
                        tcount = "";
                        torderNo = "";
                        torderCustomerNo = "";
                        torderArea = "";
                        torderHospital = "";
                        torderDoctor = "";
                        torderPatient = "";
                        torderFinished = 0;
                        torderSendState = 0;
                        torderSub = 0.0;
                        torderPriced = 0.0;
                        torderSalesman = "";
                        torderBoxNO = "";
                        torderPaidDay = "";
                        torderDept = "";
                        torderRemark = "";
                        torderType = "";
                        torderTryInType = "";
                        torderTryInState = "";
                        torderIsFree = "";
                        torderRedoKind = "";

                        tproduct = "";
                        tproductForeignName = "";
                        tproductPosition = "";
                        tlostToothPosition = "";
                        tproductColor = "";
                        tproductPrice = 0.0;
                        tmaterial = "";
                        tmaterialCount = 0.0;

                        //////////////////////////
                        tcount = rd["id"].ToString();
                        // Order-level fields are read from every row, but only the values of the
                        // first row of a new order are kept, because they are copied over when the
                        // id changes.
                        torderNo = rd["orderno"].ToString();
                        torderCustomerNo = rd["ordercustomerno"].ToString();
                        torderArea = rd["orderarea"].ToString();
                        torderHospital = rd["orderhospital"].ToString();
                        torderDoctor = rd["orderdoctor"].ToString();
                        torderPatient = rd["orderpatient"].ToString();
                        torderAcceptTime = (DateTime)rd["orderacceptdate"];
                        torderFinished = int.Parse(rd["orderfinished"].ToString());
                        torderSendState = int.Parse(rd["ordersendstate"].ToString());
                        torderSub = double.Parse(rd["ordersub"].ToString());
                        torderPriced = double.Parse(rd["orderpriced"].ToString());
                        torderSalesman = rd["ordersalesman"].ToString();
                        torderDeliverDay = (DateTime)rd["orderdeliverdate"];
                        torderBoxNO = rd["orderboxno"].ToString();
                        torderDept = rd["orderdept"].ToString();
                        torderPaidDay = rd["orderpaiddate"].ToString();
                        torderFinishDate = (DateTime)rd["orderfinishdate"];
                        torderSendDate = (DateTime)rd["ordersendtime"];
                        torderRemark = rd["orderremark"].ToString();
                        torderType = rd["ordertype"].ToString();
                        torderTryInType = rd["ordertryintype"].ToString();
                        torderTryInState = rd["ordertryinstate"].ToString();
                        torderIsFree = rd["orderisfree"].ToString();
                        torderRedoKind = rd["orderredokind"].ToString();

                        tproduct = rd["product"].ToString();
                        tproductForeignName = rd["productforeignname"].ToString();
                        tproductPosition = rd["productposition"].ToString();
                        tlostToothPosition = rd["losttoothposition"].ToString();
                        tproductColor = rd["productcolor"].ToString();
                        tproductPrice = double.Parse(rd["productprice"].ToString());
                        tmaterial = rd["material"].ToString();
                        tmaterialCount = double.Parse(rd["materialcount"].ToString());
                        // The same id means the row still belongs to the pending order. A
                        // different id means the pending order is complete, since ORDER BY e.id
                        // keeps an order's rows together.
                        if (tcount == count) {
                            // Within one order the rows are sorted by d.toothkind, so all rows of
                            // one product kind are adjacent and fold into one ProductDetail.
                            // Example: rows (crown, 11) and (crown, 12) give productPosition
                            // "11/12". If neither position has a bridgeandlost match, the
                            // lost-tooth text is "0/0", because ISNULL(bl.start, 0) yields 0.
                            if (tproduct == product) {
                                // Only the two position strings grow. Color, price, material and
                                // material count keep the values from the first row of this
                                // product.
                                productPosition = productPosition + "/" + tproductPosition;
                                lostToothPosition = lostToothPosition + "/" + tlostToothPosition;
                                
                            } else {
                                // The product kind changed within the same order. The pending
                                // product is written into this order's list, and the current row
                                // becomes the new pending product.
                                products = new ProductDetail();

                                products.setTName(product);
                                products.setProductForeignName(productForeignName);
                                products.setTNo(productPosition);
                                products.setLostTeethPosition(lostToothPosition);
                                products.setTColor(productColor);
                                products.setProductPrice(productPrice);
                                products.setTMaterialName(material);
                                products.setTMCount(materialCount);                                
                                // ordersProducts belongs to the pending order until that order is
                                // flushed.
                                ordersProducts.Add(products);

                                // The t values of the current row become the pending product, so
                                // its positions can keep growing on the rows that follow.
                                product = tproduct;
                                productForeignName = tproductForeignName;
                                productPosition = tproductPosition;
                                lostToothPosition = tlostToothPosition;
                                productColor = tproductColor;
                                productPrice = tproductPrice;
                                material = tmaterial;
                                materialCount = tmaterialCount;
                            }
                        } else {
                            /* 订单--开始 */    
                            orders = new OrderDetail();
                            // The pending product is flushed first, before the order is built, so
                            // the last product of the finished order lands in its list.
                            products = new ProductDetail();
                            products.setTName(product);
                            products.setProductForeignName(productForeignName);
                            products.setTNo(productPosition);
                            products.setLostTeethPosition(lostToothPosition);
                            products.setTColor(productColor);
                            products.setProductPrice(productPrice);
                            products.setTMaterialName(material);
                            products.setTMCount(materialCount);                            
                            ordersProducts.Add(products);

                            // The order id is kept as the string form of e.id. The comparison with
                            // tcount is therefore a string comparison of the same column's text.
                            orders.setOrderId(count);
                            orders.setOrderNo(orderNo);
                            orders.setOrderCustomerNo(orderCustomerNo);
                            orders.setOrderArea(orderArea);
                            orders.setOrderHospital(orderHospital);
                            orders.setOrderDoctor(orderDoctor);
                            orders.setOrderPatient(orderPatient);
                            orders.setOrderAcceptTime(orderAcceptTime);
                            orders.setOrderFinished(orderFinished);
                            orders.setOrderSendState(orderSendState);
                            orders.setOrderSub(orderSub);
                            orders.setOrderPriced(orderPriced);
                            orders.setOrderSalesman(orderSalesman);
                            orders.setOrderPaidDay(orderPaidDay);
                            orders.setOrderDeliverDay(orderDeliverDay);
                            orders.setOrderBoxNO(orderBoxNO);
                            orders.setOrderDept(orderDept);
                            orders.setOrderFinishDate(orderFinishDate);
                            orders.setOrderSendDate(orderSendDate);
                            orders.setOrderRemark(orderRemark);
                            orders.setOrderType(orderType);
                            orders.setOrderTryInType(orderTryInType);
                            orders.setOrderTryInState(orderTryInState);
                            orders.setOrderIsFree(orderIsFree);
                            orders.setOrderRedoKind(orderRedoKind);
                            // A new ArrayList is assigned at the end of this branch instead of
                            // clearing this one. The finished order therefore keeps its products
                            // whatever setOrderProductArr does with the reference.
                            orders.setOrderProductArr(ordersProducts);

                            // Orders are appended in e.id order, the same order the page subquery
                            // used.
                            ordersList.Add(orders);

                            // The current row becomes the pending order. Its product fields also
                            // become the first pending product of that order.
                            count = tcount;
                            orderNo = torderNo;
                            orderCustomerNo = torderCustomerNo;
                            orderArea = torderArea;
                            orderHospital = torderHospital;
                            orderDoctor = torderDoctor;
                            orderPatient = torderPatient;
                            orderAcceptTime = torderAcceptTime;
                            orderFinished = torderFinished;
                            orderSendState = torderSendState;
                            orderSub = torderSub;
                            orderPriced = torderPriced;
                            orderSalesman = torderSalesman;
                            orderDeliverDay = torderDeliverDay;
                            orderBoxNO = torderBoxNO;
                            orderPaidDay = torderPaidDay;
                            orderDept = torderDept;
                            orderFinishDate = torderFinishDate;
                            orderSendDate = torderSendDate;
                            orderRemark = torderRemark;
                            orderType = torderType;
                            orderTryInType = torderTryInType;
                            orderTryInState = torderTryInState;
                            orderIsFree = torderIsFree;
                            orderRedoKind = torderRedoKind;
                            product = tproduct;
                            productForeignName = tproductForeignName;
                            productPosition = tproductPosition;
                            lostToothPosition = tlostToothPosition;
                            productColor = tproductColor;
                            productPrice = tproductPrice;
                            material = tmaterial;
                            materialCount = tmaterialCount;
                            // The next order starts with an empty product list.
                            ordersProducts = new ArrayList();/* 订单--结束 */
                        }

                    }
                    // When the reader runs out, the last order and its last product are still
                    // pending. This block writes them, so a page with a single order is built only
                    // here.
                    orders = new OrderDetail();
                    products = new ProductDetail();
                    products.setTName(product);
                    products.setProductForeignName(productForeignName);
                    products.setTNo(productPosition);
                    products.setLostTeethPosition(lostToothPosition);
                    products.setTColor(productColor);
                    products.setProductPrice(productPrice);
                    products.setTMaterialName(material);
                    products.setTMCount(materialCount);
                    // The final pending product goes into the list before that list is attached to
                    // the order.
                    ordersProducts.Add(products);                        

                    orders.setOrderId(count);
                    orders.setOrderNo(orderNo);
                    orders.setOrderCustomerNo(orderCustomerNo);
                    orders.setOrderArea(orderArea);
                    orders.setOrderHospital(orderHospital);
                    orders.setOrderDoctor(orderDoctor);
                    orders.setOrderPatient(orderPatient);
                    orders.setOrderAcceptTime(orderAcceptTime);
                    orders.setOrderFinished(orderFinished);
                    orders.setOrderSendState(orderSendState);
                    orders.setOrderSub(orderSub);
                    orders.setOrderPriced(orderPriced);
                    orders.setOrderSalesman(orderSalesman);
                    orders.setOrderPaidDay(orderPaidDay);
                    orders.setOrderDeliverDay(orderDeliverDay);
                    orders.setOrderBoxNO(orderBoxNO);
                    orders.setOrderDept(orderDept);
                    orders.setOrderFinishDate(orderFinishDate);
                    orders.setOrderSendDate(orderSendDate);
                    orders.setOrderRemark(orderRemark);
                    orders.setOrderType(orderType);
                    orders.setOrderTryInType(orderTryInType);
                    orders.setOrderTryInState(orderTryInState);
                    orders.setOrderIsFree(orderIsFree);
                    orders.setOrderRedoKind(orderRedoKind);
                    orders.setOrderProductArr(ordersProducts);

                    // The last pending order is appended after all orders flushed inside the loop.
                    ordersList.Add(orders);
                }
                else
                {
                    //无数据
                    System.Console.WriteLine("not exist");
                }
                // Reached only when reading finished without an exception.
                rd.Close();
            }
            catch (Exception e1)
            { //捕获异常
                // If the handler returns, the method goes on to return the orders completed before
                // the failure.
                CurrentException.throwsSelectException(e1);         //查询出错异常
            }
            finally {
                if (con.State == System.Data.ConnectionState.Open)
                    con.Close();
            }
            // Holds zero or more OrderDetail objects. Each one carries its ProductDetail list,
            // with one entry per product kind in d.toothkind order.
            return ordersList;
        }

        /// <summary>
        /// 查询订单信息，对应的功能模块：查询单张订单信息
        /// </summary>
        /// <param name="addSqlCondition">附加查询条件</param>
        /// <param name="country">国家</param>
        /// <returns>返回单张订单信息</returns>
        public OrderDetail selectOrderInfo(String addSqlCondition, String country) {

            //实例化订单类
            OrderDetail orders = new OrderDetail();

            // Builds one order. The OrderDetail above stays a fresh, unset object if nothing
            // matches or the query fails.
            try {
                //打开数据库
                this.con.Open();
                ArrayList ordersProducts;

                ProductDetail products;
                // Uses the same columns and joins as the list query, without paging, so the
                // caller's condition alone picks the order. addSqlCondition is followed directly
                // by "ORDER BY" with no space added between them. A non-empty condition must
                // therefore end in whitespace, for example " AND e.id = 5 ".
                String strSql = "SELECT e.id, ISNULL(e.factureno, '') AS orderno, ISNULL(e.customnum, '') AS ordercustomerno, ISNULL(e.area, '') AS orderarea, ISNULL(e.hname, '') AS orderhospital, ISNULL(e.dname, '') AS orderdoctor, " +
                                "ISNULL(e.pname, '') AS orderpatient, ISNULL(e.acceptdate, '') AS orderacceptdate, ISNULL(e.finished, 0) AS orderfinished, ISNULL(e.needsend, 0) AS orderSendState, ISNULL(e.sub, 0.0) AS ordersub, " +
                                "ISNULL(priced, 0.0) AS orderpriced, ISNULL(e.sendman, '') AS ordersalesman, ISNULL(e.deliverdate, '') AS orderdeliverdate, ISNULL(e.boxno, '') AS orderboxno, ISNULL(e.finishdate, '') AS orderfinishdate, " +
                                "ISNULL(e.sendtime, '') AS ordersendtime, ISNULL(e.remark, '') AS orderRemark, ISNULL(prokind, '') AS orderType, ISNULL(mquality, '') AS ordertryintype, ISNULL(trystate, '') AS ordertryinstate, " +
                                "ISNULL(redokind, '') AS orderredokind, ISNULL(isfree, '') AS orderisfree, f.fdate AS orderpaiddate, ISNULL(mp.dname, '') AS orderdept, ISNULL(d.toothkind, '') AS product, " +
                                "ISNULL(d.tposition, '') AS productposition, ISNULL(d.color, '') AS productcolor, ISNULL(price, 0.0) AS productprice, ISNULL(b.mname, '') AS material, ISNULL(b.mcount, 0) AS materialcount, " +
                                "ISNULL(p.fname, '') AS productForeignName, ISNULL(bl.start, 0) AS lostToothPosition FROM mechanic e " +
                                "LEFT JOIN mdetail d ON e.id = d.mid " +
                                "LEFT JOIN countryp p ON p.pname = d.toothkind AND p.cname = @country " +
                                "LEFT JOIN mfinance f ON e.id = f.mid " +
                                "LEFT JOIN mprocedure mp ON e.id = mp.mid AND isfinished = 0 " +
                                "LEFT JOIN binmaterial b ON e.id = b.mid AND d.toothkind = b.proname " +
                                "LEFT JOIN bridgeandlost bl ON bl.mid = e.id AND bl.kind = 1 AND bl.start = d.tposition AND bl.proname = d.toothkind " +
                                "LEFT JOIN hospital h ON h.name = e.hname " +
                                "WHERE 1 = 1 " + addSqlCondition + "ORDER BY e.id, d.toothkind";

                
                cmd.CommandText = strSql;  //sql语句
                cmd.Connection = con;      //连接
                // The parameters are cleared for the same reason as in selectOrdersInfoList: cmd
                // is shared, and @country is added again below.
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@country", country ?? "");
                rd = cmd.ExecuteReader(); //执行，返回中间临时DataReader对象


                // As in the list method, these hold the pending order and product. Only product
                // fields get t copies here, because later rows are never used for order-level
                // fields.
                string count = ""; //id
                string orderNo = ""; //单号                
                string orderCustomerNo = ""; //客户单号
                string orderArea = ""; // 地区
                string orderHospital = ""; //医院
                string orderDoctor = ""; //医生
                string orderPatient = ""; //患者
                DateTime orderAcceptTime; //收件日期
                int orderFinished = 0; // 是否完成
                int orderSendState = 0;  //快递状态
                double orderSub = 0.0; // 预制
                double orderPriced = 0.0; //已制
                string orderSalesman = ""; //送件人
                DateTime orderDeliverDay; //纳期
                string orderBoxNO = ""; //盒号
                string orderPaidDay; //付款日期
                string orderDept = ""; //部门
                DateTime orderFinishDate; //完成日期
                DateTime orderSendDate; //快递日期
                string orderRemark = ""; //备注
                string orderType = ""; //操作
                string orderTryInType = ""; //试戴类型
                string orderTryInState = ""; //试戴的状态
                string orderIsFree = ""; //是否收费
                string orderRedoKind = ""; //重做

                string product = ""; // 产品种类
                string productForeignName = ""; //产品外文名
                string productPosition = ""; // 产品部位
                string lostToothPosition = ""; //缺牙部位
                string productColor = ""; // 产品颜色
                double productPrice = 0.0; // 产品价格
                string material = ""; // 材质
                double materialCount = 0.0; //重量

                string tid = "";
                string tproduct = ""; // 产品种类
                string tproductForeignName = ""; //产品外文名
                string tproductPosition = ""; // 产品部位
                string tlostToothPosition = ""; //缺牙部位
                string tproductColor = ""; // 产品颜色
                double tproductPrice = 0.0; // 产品价格
                string tmaterial = ""; // 材质
                double tmaterialCount = 0.0; //重量
                ///////////////////////////////////
                count = "";
                orderNo = "";
                orderCustomerNo = "";
                orderArea = "";
                orderHospital = "";
                orderDoctor = "";
                orderPatient = "";
                orderFinished = 0;
                orderSendState = 0;
                orderSub = 0.0;
                orderPriced = 0.0;
                orderSalesman = "";
                orderBoxNO = "";
                orderPaidDay = "";
                orderDept = "";
                orderRemark = "";
                orderType = "";
                orderTryInType = "";
                orderTryInState = "";
                orderIsFree = "";
                orderRedoKind = "";

                product = "";
                productForeignName = "";
                productPosition = "";
                lostToothPosition = "";
                productColor = "";
                productPrice = 0.0;
                material = "";
                materialCount = 0.0;
                //////////////////////////////////

                if (rd.Read()) {
                    
                    //初始化
                    ordersProducts = new ArrayList();

                    // Only the first id in e.id order is built. If the condition matches several
                    // orders, the lowest id is returned and the rest are left unread.
                    count = rd["id"].ToString();
                    orderNo = rd["orderno"].ToString();
                    orderCustomerNo = rd["ordercustomerno"].ToString();
                    orderArea = rd["orderarea"].ToString();
                    orderHospital = rd["orderhospital"].ToString();
                    orderDoctor = rd["orderdoctor"].ToString();
                    orderPatient = rd["orderpatient"].ToString();
                    // A missing date arrives as the 1900-01-01 value produced by ISNULL with '',
                    // so the cast does not meet DBNull.
                    orderAcceptTime = (DateTime)rd["orderacceptdate"];
                    orderFinished = int.Parse(rd["orderfinished"].ToString());
                    orderSendState = int.Parse(rd["ordersendstate"].ToString());
                    orderSub = double.Parse(rd["ordersub"].ToString());
                    orderPriced = double.Parse(rd["orderpriced"].ToString());
                    orderSalesman = rd["ordersalesman"].ToString();
                    orderDeliverDay = (DateTime)rd["orderdeliverdate"];
                    orderBoxNO = rd["orderboxno"].ToString();
                    orderDept = rd["orderdept"].ToString();
                    orderPaidDay = rd["orderpaiddate"].ToString();
                    orderFinishDate = (DateTime)rd["orderfinishdate"];
                    orderSendDate = (DateTime)rd["ordersendtime"];
                    orderRemark = rd["orderremark"].ToString();
                    orderType = rd["ordertype"].ToString();
                    orderTryInType = rd["ordertryintype"].ToString();
                    orderTryInState = rd["ordertryinstate"].ToString();
                    orderIsFree = rd["orderisfree"].ToString();
                    orderRedoKind = rd["orderredokind"].ToString();

                    product = rd["product"].ToString();
                    productForeignName = rd["productforeignname"].ToString();
                    productPosition = rd["productposition"].ToString();
                    lostToothPosition = rd["losttoothposition"].ToString();
                    productColor = rd["productcolor"].ToString();
                    productPrice = double.Parse(rd["productprice"].ToString());
                    material = rd["material"].ToString();
                    materialCount = double.Parse(rd["materialcount"].ToString());
                    // The loop runs over the remaining rows of the first order. It stops at the
                    // first row that carries a different id.
                    while (rd.Read()) {
                        // Only product fields are taken from later rows. The order-level values
                        // all come from the first row.
                        tid = "";
                        tproduct = ""; // 产品种类
                        tproductForeignName = "";
                        tproductPosition = ""; // 产品部位
                        tlostToothPosition = "";
                        tproductColor = ""; // 产品颜色
                        tproductPrice = 0.0; // 产品价格
                        tmaterial = ""; // 材质
                        tmaterialCount = 0.0; //重量
                        ///////////////////////////////////////////
                        tid = rd["id"].ToString();
                        tproduct = rd["product"].ToString();
                        tproductForeignName = rd["productforeignname"].ToString();
                        tproductPosition = rd["productposition"].ToString();
                        tlostToothPosition = rd["losttoothposition"].ToString();
                        tproductColor = rd["productcolor"].ToString();
                        tproductPrice = double.Parse(rd["productprice"].ToString());
                        tmaterial = rd["material"].ToString();
                        tmaterialCount = double.Parse(rd["materialcount"].ToString());
                        // A row from another order ends the loop. The rows after it stay unread
                        // and are discarded when the reader is closed.
                        if (tid != count)
                        {
                            break;
                        }
                        // Rows are sorted by d.toothkind within the order, so equal kinds are
                        // adjacent. Their positions join with "/", for example "11" and "12"
                        // become "11/12".
                        if (tproduct == product) {
                            productPosition = productPosition + "/" + tproductPosition;
                            lostToothPosition = lostToothPosition + "/" + tlostToothPosition;
                            
                        } else {
                            // On a change of product kind, the finished product is stored and the
                            // current row starts the next one.
                            products = new ProductDetail();

                            products.setTName(product);
                            products.setProductForeignName(productForeignName);
                            products.setTNo(productPosition);
                            products.setLostTeethPosition(lostToothPosition);
                            products.setTColor(productColor);
                            products.setProductPrice(productPrice);
                            products.setTMaterialName(material);
                            products.setTMCount(materialCount);
                            ordersProducts.Add(products);

                            product = tproduct;
                            productForeignName = tproductForeignName;
                            productPosition = tproductPosition;
                            lostToothPosition = tlostToothPosition;
                            productColor = tproductColor;
                            productPrice = tproductPrice;
                            material = tmaterial;
                            materialCount = tmaterialCount;

                        }
                    }
                    // The loop stores a product only when the kind changes, so the last pending
                    // product is written here.
                    products = new ProductDetail();

                    products.setTName(product);
                    products.setProductForeignName(productForeignName);
                    products.setTNo(productPosition);
                    products.setLostTeethPosition(lostToothPosition);
                    products.setTColor(productColor);
                    products.setProductPrice(productPrice);
                    products.setTMaterialName(material);
                    products.setTMCount(materialCount);
                    ordersProducts.Add(products);                        

                    // These setters run only when at least one row was found. With no match the
                    // caller gets an OrderDetail on which none of them ran, never null.
                    orders.setOrderId(count);
                    orders.setOrderNo(orderNo);
                    orders.setOrderCustomerNo(orderCustomerNo);
                    orders.setOrderArea(orderArea);
                    orders.setOrderHospital(orderHospital);
                    orders.setOrderDoctor(orderDoctor);
                    orders.setOrderPatient(orderPatient);
                    orders.setOrderAcceptTime(orderAcceptTime);
                    orders.setOrderFinished(orderFinished);
                    orders.setOrderSendState(orderSendState);
                    orders.setOrderSub(orderSub);
                    orders.setOrderPriced(orderPriced);
                    orders.setOrderSalesman(orderSalesman);
                    orders.setOrderPaidDay(orderPaidDay);
                    orders.setOrderDeliverDay(orderDeliverDay);
                    orders.setOrderBoxNO(orderBoxNO);
                    orders.setOrderDept(orderDept);
                    orders.setOrderFinishDate(orderFinishDate);
                    orders.setOrderSendDate(orderSendDate);
                    orders.setOrderRemark(orderRemark);
                    orders.setOrderType(orderType);
                    orders.setOrderTryInType(orderTryInType);
                    orders.setOrderTryInState(orderTryInState);
                    orders.setOrderIsFree(orderIsFree);
                    orders.setOrderRedoKind(orderRedoKind);
                    // The product list holds one ProductDetail per distinct kind of this order.
                    orders.setOrderProductArr(ordersProducts);

                }
                else
                {
                    //无数据
                    System.Console.WriteLine("not exist");
                }
                // Any unread rows of further orders are dropped with the reader.
                rd.Close();
            } catch (Exception e1) { //捕获异常

                // If the handler returns, the partly or wholly unset OrderDetail is still
                // returned.
                CurrentException.throwsSelectException(e1);         //查询出错异常
            } finally {

                if (con.State == System.Data.ConnectionState.Open)
                    con.Close();            //关闭连接
            }
            // Always a non-null object. Whether its fields are filled depends on whether a
            // matching row was read.
            return orders;
        }
        /// <summary>
        /// 按条件查询订单列表（导出报表）
        /// </summary>
        /// <param name="sqlConditionStr">sql附加条件</param>
        /// <param name="country">国家</param>
        /// <returns>返回操作结果（订单信息）</returns>
        public ArrayList selectExportOrdersInfoList(String sqlConditionStr, String country) {

            // Holds every matching order, with no paging. The list can be as long as the filtered
            // set.
            ArrayList ordersList = new ArrayList();

            try {
                
                con.Open();
                ArrayList ordersProducts;
                OrderDetail orders;
                ProductDetail products;
                // Uses the same joins and folding as selectOrdersInfoList, over all orders
                // matching the condition, and without the e.needsend column. The OrderDetail
                // objects built in this method therefore never get setOrderSendState. The
                // condition sits between "WHERE 1 = 1 " and " ORDER BY e.id, d.toothkind", and
                // that ordering keeps an order's rows and a product kind's rows adjacent.
                String strSql = "SELECT e.id, ISNULL(e.factureno, '') AS orderno, ISNULL(e.customnum, '') AS ordercustomerno, ISNULL(e.area, '') AS orderarea, ISNULL(e.hname, '') AS orderhospital, ISNULL(e.dname, '') AS orderdoctor, " + 
								"ISNULL(e.pname, '') AS orderpatient, ISNULL(e.acceptdate, '') AS orderacceptdate, ISNULL(e.finished, 0) AS orderfinished, ISNULL(e.sub, 0.0) AS ordersub, " +
								"ISNULL(priced, 0.0) AS orderpriced, ISNULL(e.sendman, '') AS ordersalesman, ISNULL(e.deliverdate, '') AS orderdeliverdate, ISNULL(e.boxno, '') AS orderboxno, ISNULL(e.finishdate, '') AS orderfinishdate, " + 
								"ISNULL(e.sendtime, '') AS ordersendtime, ISNULL(e.remark, '') AS orderRemark, ISNULL(prokind, '') AS orderType, ISNULL(mquality, '') AS ordertryintype, ISNULL(trystate, '') AS ordertryinstate, " + 
								"ISNULL(redokind, '') AS orderredokind, ISNULL(isfree, '') AS orderisfree, f.fdate AS orderpaiddate, ISNULL(mp.dname, '') AS orderdept, ISNULL(d.toothkind, '') AS product, " + 
								"ISNULL(d.tposition, '') AS productposition, ISNULL(d.color, '') AS productcolor, ISNULL(price, 0.0) AS productprice, ISNULL(b.mname, '') AS material, ISNULL(b.mcount, 0) AS materialcount, " + 
								"ISNULL(p.fname, '') AS productForeignName, ISNULL(bl.start, 0) AS lostToothPosition FROM mechanic e " + 
								"LEFT JOIN mdetail d ON e.id = d.mid " + 
								"LEFT JOIN countryp p ON p.pname = d.toothkind AND p.cname = @country " +
                                "LEFT JOIN mfinance f ON e.id = f.mid " +
                                "LEFT JOIN mprocedure mp ON e.id = mp.mid AND isfinished = 0 " +
                                "LEFT JOIN binmaterial b ON e.id = b.mid AND d.toothkind = b.proname " +
                                "LEFT JOIN bridgeandlost bl ON bl.mid = e.id AND bl.kind = 1 AND bl.start = d.tposition AND bl.proname = d.toothkind " +
                                "LEFT JOIN hospital h ON h.name = e.hname " +
        						"WHERE 1 = 1 " + sqlConditionStr + "" + 
                                " ORDER BY e.id, d.toothkind";

                cmd.CommandText = strSql;  //sql语句
                cmd.Connection =  this.con;      //连接
                // Previous parameters are removed from the shared command before @country is
                // added, so only one parameter with that name is present.
                cmd.Parameters.Clear();
                // A null country becomes an empty string, as in the list query.
                cmd.Parameters.AddWithValue("@country", country ?? "");
                this.rd = this.cmd.ExecuteReader(); //执行，返回中间临时DataReader对象
                
                // These are the pending order and product. The t variables further down receive
                // each following row for comparison before any flush.
                string count = ""; //id
                string orderNo = ""; //单号                
                string orderCustomerNo = ""; //客户单号
                string orderArea = ""; // 地区
                string orderHospital = ""; //医院
                string orderDoctor = ""; //医生
                string orderPatient = ""; //患者
                DateTime orderAcceptTime; //收件日期
                int orderFinished = 0; // 是否完成
                double orderSub = 0.0; // 预制
                double orderPriced = 0.0; //已制
                string orderSalesman = ""; //送件人
                DateTime orderDeliverDay; //纳期
                string orderBoxNO = ""; //盒号
                string orderPaidDay; //付款日期
                string orderDept = ""; //部门
                DateTime orderFinishDate; //完成日期
                DateTime orderSendDate; //快递日期
                string orderRemark = ""; //备注
                string orderType = ""; //操作
                string orderTryInType = ""; //试戴类型
                string orderTryInState = ""; //试戴的状态
                string orderIsFree = ""; //是否收费
                string orderRedoKind = ""; //重做

                string product = ""; // 产品种类
                string productForeignName = ""; //产品外文名
                string productPosition = ""; // 产品部位
                string lostToothPosition = ""; //缺牙部位
                string productColor = ""; // 产品颜色
                double productPrice = 0.0; // 产品价格
                string material = ""; // 材质
                double materialCount = 0.0; //重量

                string tcount = ""; //id
                string torderNo = ""; //单号                
                string torderCustomerNo = ""; //客户单号
                string torderArea = ""; // 地区
                string torderHospital = ""; //医院
                string torderDoctor = ""; //医生
                string torderPatient = ""; //患者
                DateTime torderAcceptTime; //收件日期
                int torderFinished = 0; // 是否完成
                double torderSub = 0.0; // 预制
                double torderPriced = 0.0; //已制
                string torderSalesman = ""; //送件人
                DateTime torderDeliverDay; //纳期
                string torderBoxNO = ""; //盒号
                string torderPaidDay; //付款日期
                string torderDept = ""; //部门
                DateTime torderFinishDate; //完成日期
                DateTime torderSendDate; //快递日期
                string torderRemark = ""; //备注
                string torderType = ""; //操作
                string torderTryInType = ""; //试戴类型
                string torderTryInState = ""; //试戴的状态
                string torderIsFree = ""; //是否收费
                string torderRedoKind = ""; //重做

                string tproduct = ""; // 产品种类
                string tproductForeignName = ""; //产品外文名
                string tproductPosition = ""; // 产品部位
                string tlostToothPosition = ""; //缺牙部位
                string tproductColor = ""; // 产品颜色
                double tproductPrice = 0.0; // 产品价格
                string tmaterial = ""; // 材质
                double tmaterialCount = 0.0; //重量
                count = "";
                orderNo = "";
                orderCustomerNo = "";
                orderArea = "";
                orderHospital = "";
                orderDoctor = "";
                orderPatient = "";
                orderFinished = 0;
                orderSub = 0.0;
                orderPriced = 0.0;
                orderSalesman = "";
                orderBoxNO = "";
                orderPaidDay = "";
                orderDept = "";
                orderRemark = "";
                orderType = "";
                orderTryInType = "";
                orderTryInState = "";
                orderIsFree = "";
                orderRedoKind = "";

                product = "";
                productForeignName = "";
                productPosition = "";
                lostToothPosition = "";
                productColor = "";
                productPrice = 0.0;
                material = "";
                materialCount = 0.0;
                
                // The first row seeds the pending state. With no rows, only the console message
                // runs and an empty list is returned.
                if (rd.Read()) {
                    //初始化
                    ordersProducts = new ArrayList();
                    count = rd["id"].ToString();
                    orderNo = rd["orderno"].ToString();
                    orderCustomerNo = rd["ordercustomerno"].ToString();
                    orderArea = rd["orderarea"].ToString();
                    orderHospital = rd["orderhospital"].ToString();
                    orderDoctor = rd["orderdoctor"].ToString();
                    orderPatient = rd["orderpatient"].ToString();
                    // As elsewhere, ISNULL with '' turns a missing date into 1900-01-01, so the
                    // cast to DateTime does not meet DBNull.
                    orderAcceptTime = (DateTime)rd["orderacceptdate"];
                    orderFinished = int.Parse(rd["orderfinished"].ToString());
                    orderSub = double.Parse(rd["ordersub"].ToString());
                    orderPriced = double.Parse(rd["orderpriced"].ToString());
                    orderSalesman = rd["ordersalesman"].ToString();
                    orderDeliverDay = (DateTime)rd["orderdeliverdate"];
                    orderBoxNO = rd["orderboxno"].ToString();
                    orderDept = rd["orderdept"].ToString();
                    // A missing payment date arrives as DBNull and becomes "" through ToString.
                    orderPaidDay = rd["orderpaiddate"].ToString();
                    orderFinishDate = (DateTime)rd["orderfinishdate"];
                    orderSendDate = (DateTime)rd["ordersendtime"];
                    orderRemark = rd["orderremark"].ToString();
                    orderType = rd["ordertype"].ToString();
                    orderTryInType = rd["ordertryintype"].ToString();
                    orderTryInState = rd["ordertryinstate"].ToString();
                    orderIsFree = rd["orderisfree"].ToString();
                    orderRedoKind = rd["orderredokind"].ToString();

                    product = rd["product"].ToString();
                    productForeignName = rd["productforeignname"].ToString();
                    productPosition = rd["productposition"].ToString();
                    lostToothPosition = rd["losttoothposition"].ToString();
                    productColor = rd["productcolor"].ToString();
                    productPrice = double.Parse(rd["productprice"].ToString());
                    material = rd["material"].ToString();
                    materialCount = double.Parse(rd["materialcount"].ToString());
                    // Each remaining row either extends the pending order or closes it and starts
                    // the next.
                    while (rd.Read()) {
                        // The reset is overwritten by the reads that follow. Every row, including
                        // the first row of a new order, is first held in the t variables.
                        tcount = "";
                        torderNo = "";
                        torderCustomerNo = "";
                        torderArea = "";
                        torderHospital = "";
                        torderDoctor = "";
                        torderPatient = "";
                        torderFinished = 0;
                        torderSub = 0.0;
                        torderPriced = 0.0;
                        torderSalesman = "";
                        torderBoxNO = "";
                        torderPaidDay = "";
                        torderDept = "";
                        torderRemark = "";
                        torderType = "";
                        torderTryInType = "";
                        torderTryInState = "";
                        torderIsFree = "";
                        torderRedoKind = "";

                        tproduct = "";
                        tproductForeignName = "";
                        tproductPosition = "";
                        tlostToothPosition = "";
                        tproductColor = "";
                        tproductPrice = 0.0;
                        tmaterial = "";
                        tmaterialCount = 0.0;
                        //////////////////////////
                        tcount = rd["id"].ToString();
                        torderNo = rd["orderno"].ToString();
                        torderCustomerNo = rd["ordercustomerno"].ToString();
                        torderArea = rd["orderarea"].ToString();
                        torderHospital = rd["orderhospital"].ToString();
                        torderDoctor = rd["orderdoctor"].ToString();
                        torderPatient = rd["orderpatient"].ToString();
                        torderAcceptTime = (DateTime)rd["orderacceptdate"];
                        torderFinished = int.Parse(rd["orderfinished"].ToString());
                        torderSub = double.Parse(rd["ordersub"].ToString());
                        torderPriced = double.Parse(rd["orderpriced"].ToString());
                        torderSalesman = rd["ordersalesman"].ToString();
                        torderDeliverDay = (DateTime)rd["orderdeliverdate"];
                        torderBoxNO = rd["orderboxno"].ToString();
                        torderDept = rd["orderdept"].ToString();
                        torderPaidDay = rd["orderpaiddate"].ToString();
                        torderFinishDate = (DateTime)rd["orderfinishdate"];
                        torderSendDate = (DateTime)rd["ordersendtime"];
                        torderRemark = rd["orderremark"].ToString();
                        torderType = rd["ordertype"].ToString();
                        torderTryInType = rd["ordertryintype"].ToString();
                        torderTryInState = rd["ordertryinstate"].ToString();
                        torderIsFree = rd["orderisfree"].ToString();
                        torderRedoKind = rd["orderredokind"].ToString();

                        tproduct = rd["product"].ToString();
                        tproductForeignName = rd["productforeignname"].ToString();
                        tproductPosition = rd["productposition"].ToString();
                        tlostToothPosition = rd["losttoothposition"].ToString();
                        tproductColor = rd["productcolor"].ToString();
                        tproductPrice = double.Parse(rd["productprice"].ToString());
                        tmaterial = rd["material"].ToString();
                        tmaterialCount = double.Parse(rd["materialcount"].ToString());
                        // Order boundaries are detected by the text of e.id, which ORDER BY e.id
                        // keeps contiguous.
                        if (tcount == count) {
                            if (tproduct == product) {
                                // Positions and lost-tooth positions of adjacent rows of the same
                                // kind join with "/". Example: "21" then "22" gives "21/22", and
                                // "0/0" when neither has a bridgeandlost match.
                                productPosition = productPosition + "/" + tproductPosition;
                                lostToothPosition = lostToothPosition + "/" + tlostToothPosition;
                                
                            } else {
                                // A change of product kind stores the finished product with the
                                // values of its first row and its joined positions.
                                products = new ProductDetail();
                                products.setTName(product);
                                products.setProductForeignName(productForeignName);
                                products.setTNo(productPosition);
                                products.setLostTeethPosition(lostToothPosition);
                                products.setTColor(productColor);
                                products.setProductPrice(productPrice);
                                products.setTMaterialName(material);
                                products.setTMCount(materialCount);
                                ordersProducts.Add(products);

                                product = tproduct;
                                productForeignName = tproductForeignName;
                                productPosition = tproductPosition;
                                lostToothPosition = tlostToothPosition;
                                productColor = tproductColor;
                                productPrice = tproductPrice;
                                material = tmaterial;
                                materialCount = tmaterialCount;
                            }
                        } else {
                            /* 订单--开始 */
                            orders = new OrderDetail();
                            // The pending product is written before the order is built, so the
                            // order's last product is included.
                            products = new ProductDetail();
                            products.setTName(product);
                            products.setProductForeignName(productForeignName);
                            products.setTNo(productPosition);
                            products.setLostTeethPosition(lostToothPosition);
                            products.setTColor(productColor);
                            products.setProductPrice(productPrice);
                            products.setTMaterialName(material);
                            products.setTMCount(materialCount);                            
                            ordersProducts.Add(products);

                            orders.setOrderId(count);
                            orders.setOrderNo(orderNo);
                            orders.setOrderCustomerNo(orderCustomerNo);
                            orders.setOrderArea(orderArea);
                            orders.setOrderHospital(orderHospital);
                            orders.setOrderDoctor(orderDoctor);
                            orders.setOrderPatient(orderPatient);
                            orders.setOrderAcceptTime(orderAcceptTime);
                            // No send state is set here, unlike in selectOrdersInfoList, because
                            // this query does not select it.
                            orders.setOrderFinished(orderFinished);
                            orders.setOrderSub(orderSub);
                            orders.setOrderPriced(orderPriced);
                            orders.setOrderSalesman(orderSalesman);
                            orders.setOrderPaidDay(orderPaidDay);
                            orders.setOrderDeliverDay(orderDeliverDay);
                            orders.setOrderBoxNO(orderBoxNO);
                            orders.setOrderDept(orderDept);
                            orders.setOrderFinishDate(orderFinishDate);
                            orders.setOrderSendDate(orderSendDate);
                            orders.setOrderRemark(orderRemark);
                            orders.setOrderType(orderType);
                            orders.setOrderTryInType(orderTryInType);
                            orders.setOrderTryInState(orderTryInState);
                            orders.setOrderIsFree(orderIsFree);
                            orders.setOrderRedoKind(orderRedoKind);
                            // The same list object stays with this order. A new list is created at
                            // the end of the branch for the next order.
                            orders.setOrderProductArr(ordersProducts);

                            // Orders are appended in e.id order.
                            ordersList.Add(orders);

                            // The current row becomes the next pending order and supplies its
                            // first pending product.
                            count = tcount;
                            orderNo = torderNo;
                            orderCustomerNo = torderCustomerNo;
                            orderArea = torderArea;
                            orderHospital = torderHospital;
                            orderDoctor = torderDoctor;
                            orderPatient = torderPatient;
                            orderAcceptTime = torderAcceptTime;
                            orderFinished = torderFinished;
                            orderSub = torderSub;
                            orderPriced = torderPriced;
                            orderSalesman = torderSalesman;
                            orderDeliverDay = torderDeliverDay;
                            orderBoxNO = torderBoxNO;
                            orderPaidDay = torderPaidDay;
                            orderDept = torderDept;
                            orderFinishDate = torderFinishDate;
                            orderSendDate = torderSendDate;
                            orderRemark = torderRemark;
                            orderType = torderType;
                            orderTryInType = torderTryInType;
                            orderTryInState = torderTryInState;
                            orderIsFree = torderIsFree;
                            orderRedoKind = torderRedoKind;
                            product = tproduct;
                            productForeignName = tproductForeignName;
                            productPosition = tproductPosition;
                            lostToothPosition = tlostToothPosition;
                            productColor = tproductColor;
                            productPrice = tproductPrice;
                            material = tmaterial;
                            materialCount = tmaterialCount;
                            // A fresh product list for the next order, so the finished one is not
                            // shared.
                            ordersProducts = new ArrayList();/* 订单--结束 */
                        }

                    }
                    // After the last row, the final order and product are still pending and are
                    // written here.
                    orders = new OrderDetail();
                    products = new ProductDetail();
                    products.setTName(product);
                    products.setProductForeignName(productForeignName);
                    products.setTNo(productPosition);
                    products.setLostTeethPosition(lostToothPosition);
                    products.setTColor(productColor);
                    products.setProductPrice(productPrice);
                    products.setTMaterialName(material);
                    products.setTMCount(materialCount);
                    ordersProducts.Add(products);

                    orders.setOrderId(count);
                    orders.setOrderNo(orderNo);
                    orders.setOrderCustomerNo(orderCustomerNo);
                    orders.setOrderArea(orderArea);
                    orders.setOrderHospital(orderHospital);
                    orders.setOrderDoctor(orderDoctor);
                    orders.setOrderPatient(orderPatient);
                    orders.setOrderAcceptTime(orderAcceptTime);
                    orders.setOrderFinished(orderFinished);
                    orders.setOrderSub(orderSub);
                    orders.setOrderPriced(orderPriced);
                    orders.setOrderSalesman(orderSalesman);
                    orders.setOrderPaidDay(orderPaidDay);
                    orders.setOrderDeliverDay(orderDeliverDay);
                    orders.setOrderBoxNO(orderBoxNO);
                    orders.setOrderDept(orderDept);
                    orders.setOrderFinishDate(orderFinishDate);
                    orders.setOrderSendDate(orderSendDate);
                    orders.setOrderRemark(orderRemark);
                    orders.setOrderType(orderType);
                    orders.setOrderTryInType(orderTryInType);
                    orders.setOrderTryInState(orderTryInState);
                    orders.setOrderIsFree(orderIsFree);
                    orders.setOrderRedoKind(orderRedoKind);
                    orders.setOrderProductArr(ordersProducts);

                    // The last order goes in after all orders flushed inside the loop.
                    ordersList.Add(orders);
                }
                else
                {
                    //无数据
                    System.Console.WriteLine("not exist");
                }
                // The reader is closed on the success path. The connection is closed in finally
                // either way.
                this.rd.Close();
            }
            catch (Exception e1)
            { //捕获异常
                // If the handler returns, the orders completed before the error are returned.
                CurrentException.throwsSelectException(e1);         //查询出错异常
            }
            finally {
                if (con.State == System.Data.ConnectionState.Open)
                    con.Close();
            }
            // Holds one OrderDetail per matching order, in e.id order, each with its folded
            // product list.
            return ordersList;
        }
        /// <summary>
        /// 查询缺齿部位
        /// </summary>
        /// <param name="orderId">订单号</param>
        /// <returns>返回缺齿部位的字符串</returns>
        public String getLostTeethPositionByOrderId(String orderId) {
            // Stays "" unless the batch returns a row.
            String lostTeethPosition = "";
            try {

                con.Open();
                // The T-SQL batch appends every start value of the bridgeandlost rows with kind =
                // 1 for this order, each followed by "/". It then drops the final "/". Example:
                // starts 11 and 12 build "11/12/" and return "11/12". With no rows the LEN check
                // skips the trim and '' comes back. No ORDER BY fixes the order of the
                // concatenated values. The accumulator is Varchar(200).
                String strSql = "DECLARE @lostTeethPosition Varchar(200); DECLARE @orderId Varchar(50); " +
                                "SET @orderId = @orderIdValue; SET @lostTeethPosition = '' " +
                                "SELECT @lostTeethPosition = @lostTeethPosition + CAST(start AS Varchar) + '/' " +
                                " FROM bridgeandlost WHERE kind = 1 AND mid = @orderId " + 
                                "IF LEN(@lostTeethPosition) > 0 BEGIN " + 
                                "    SET @lostTeethPosition = SUBSTRING(@lostTeethPosition, 1, LEN(@lostTeethPosition) - 1) END " + 
                                "SELECT @lostTeethPosition";
                cmd.CommandText = strSql;
                cmd.Connection = con;
                cmd.Parameters.Clear();
                // The order id is sent as a parameter and copied into the Varchar(50) @orderId
                // before the comparison with mid. A null orderId becomes "".
                cmd.Parameters.AddWithValue("@orderIdValue", orderId ?? "");
                rd = cmd.ExecuteReader();
                // The final SELECT returns one single-column row. Its text, possibly empty,
                // becomes the result.
                if (rd.Read())
                    lostTeethPosition = rd[0].ToString();
            }catch (Exception e1) { //捕获异常
                // If the handler returns, the method returns "" or whatever had been read.
                CurrentException.throwsSelectException(e1);
            }finally {

                if (con.State == System.Data.ConnectionState.Open)
                    con.Close();
            }
            // Holds slash-separated positions, for example "11/12", or "" when the order has no
            // kind 1 rows.
            return lostTeethPosition;
        }

        /// <summary>
        /// 获得产品种类
        /// </summary>
        /// <param name="sqlCondition">sql查询条件</param>
        /// <returns>返回产品种类数组集合  ArrayList</returns>
        public ArrayList getProdutList(String sqlCondition) {

            //产品种类列表
            ArrayList products = new ArrayList();

            // Filled with one string per distinct product kind.
            try {

                //打开数据库
                con.Open();

                // The query starts from mdetail, so only product kinds that occur on order lines
                // are listed, each once and sorted by toothkind. The joins make the aliases e, mp
                // and h available, so the same condition strings used by the other methods can be
                // applied here.
                string strSql = "SELECT DISTINCT toothkind FROM mdetail d " +
                                "LEFT JOIN mechanic e ON e.id = d.mid " +
                                "LEFT JOIN mprocedure mp ON mp.mid = e.id AND isfinished = 0 " +
                                "LEFT JOIN hospital h ON h.name = e.hname " +
                                "WHERE 1 = 1 " + sqlCondition + " ORDER BY toothkind";

                // No parameters are used, and the shared Parameters collection is left as the
                // previous call set it.
                cmd.CommandText = strSql;  //sql语句
                cmd.Connection = con;      //连接
                rd = cmd.ExecuteReader(); //执行，返回中间临时DataReader对象

                // Rows arrive sorted by toothkind, and each row adds one list entry.
                while (rd.Read()) {
                    // Each entry is the toothkind text, and a DBNull value gives "".
                    products.Add(rd[0].ToString());
                }

            } catch (Exception e1) { //捕获异常
                // If the handler returns, the kinds read before the error are returned.
                CurrentException.throwsSelectException(e1);         //查询出错异常
            } finally {
                if (con.State == System.Data.ConnectionState.Open)
                    con.Close();
            }
            // The order of this list is the ORDER BY toothkind order.
            return products;
        }
        /// <summary>
        /// 获得订单的每种产品数量
        /// </summary>
        /// <param name="productsListArr">所有产品数组</param>
        /// <param name="sqlCondition">查询条件</param>
        /// <returns>返回订单列表</returns>
        public ArrayList getOrderProductsCount(ArrayList productsListArr, String sqlCondition) {


            //实例化订单类
            ArrayList ordersList = new ArrayList();

            // Builds one OrderDetail per order, holding only its id and an array of per-kind line
            // counts.
            try {
                
                //打开数据库
                con.Open();

                // Returns one row per order and product kind, with the number of mdetail lines of
                // that kind. ORDER BY e.id keeps each order's rows adjacent so they can be
                // gathered into one array.
                string strSql = "SELECT e.id AS orderID, toothkind AS product, COUNT(toothkind) AS productsCount FROM mdetail d " +
                    "LEFT JOIN mechanic e ON e.id = d.mid " +
                    "LEFT JOIN mprocedure mp ON mp.mid = e.id AND isfinished = 0 " +
                    "LEFT JOIN hospital h ON h.name = e.hname " +
                    "WHERE 1 = 1 " + sqlCondition + " GROUP BY e.id, toothkind ORDER BY e.id ";

                cmd.CommandText = strSql;  //sql语句
                cmd.Connection = con;      //连接
                rd = cmd.ExecuteReader(); //执行，返回中间临时DataReader对象

                // The id of the order being gathered. The orderID text must parse as an int.
                int tempId = 0;
                // count[i] holds the line count for productsListArr[i]. Kinds not in
                // productsListArr are dropped, and kinds absent from an order stay 0.
                int[] count = new int[productsListArr.Count];



                OrderDetail orders;
                // The first row sets tempId and fills the first order's slots.
                if (rd.Read())
                {
                    tempId = int.Parse(rd["orderID"].ToString());

                    for (int i = 0; i < productsListArr.Count; i++ )
                    {
                        // Slots are matched by exact equality of the ToString texts. If a kind
                        // appears twice in productsListArr, both slots receive its count.
                        if (rd["product"].ToString() == productsListArr[i].ToString())
                        {
                            count[i] = int.Parse(rd["productsCount"].ToString());
                        }
                    }
                }

                // Example: with productsListArr [bridge, crown] and rows (5, crown, 2), (5,
                // bridge, 1), (8, crown, 3), order 5 gets [1, 2] and order 8 gets [0, 3].
                while (rd.Read())
                {

                    // The same id means another kind of the current order, and its count is filled
                    // in.
                    if (int.Parse(rd["orderID"].ToString()) == tempId)
                    {
                        for (int i = 0; i < productsListArr.Count; i++)
                        {
                            if (rd["product"].ToString() == productsListArr[i].ToString())
                            {
                                count[i] = int.Parse(rd["productsCount"].ToString());
                            }
                        }
                    }
                    else
                    {
                        //初始化
                        orders = new OrderDetail();
                        // A change of id finishes the previous order, which is stored with the
                        // counts gathered so far.
                        orders.setOrderId(tempId.ToString());
                        // A fresh array is created below instead of zeroing this one, so the
                        // stored order keeps its counts whether or not setProductsCount copies
                        // them.
                        orders.setProductsCount(count);
                        ordersList.Add(orders); //加入list对象
                                                //初始化
                        tempId = int.Parse(rd["orderID"].ToString());
                        // The new order starts with all slots at 0, and only the current row's
                        // kind is then filled.
                        count = new int[productsListArr.Count];
                        for (int i = 0; i < productsListArr.Count; i++)
                        {
                            if (rd["product"].ToString() == productsListArr[i].ToString())
                            {
                                count[i] = int.Parse(rd["productsCount"].ToString());
                            }
                        }
                    }
                }
                //初始化
                if (rd.HasRows)
                {
                    // HasRows stays true after the reader is exhausted, so this flushes the last
                    // order only when the query returned rows. With no rows the result is empty.
                    orders = new OrderDetail();
                    orders.setOrderId(tempId.ToString());
                    orders.setProductsCount(count);
                    ordersList.Add(orders); //加入list对象
                }
            }
            catch (Exception e1)
            { //捕获异常
                // If the handler returns, the orders completed before the failure are returned.
                CurrentException.throwsSelectException(e1);         //查询出错异常
            }
            finally {
                if (con.State == System.Data.ConnectionState.Open)
                    con.Close();
            }
            // Holds one entry per order id in ascending id order, each with an array as long as
            // productsListArr.
            return ordersList;
        }
        /// <summary>
        /// 获得订单统计数量金额 By 地区
        /// </summary>
        /// <param name="productsListArr">所有产品数组</param>
        /// <param name="sqlCondition">查询条件</param>
        /// <returns>返回订单统计列表</returns>
        public ArrayList getOrderStatByArea(ArrayList productsListArr, String sqlCondition) {


            //实例化订单类
            ArrayList ordersStatList = new ArrayList();

            try {
                
                //打开数据库
                con.Open();

                // Returns one row per area and product kind, with the line count and the summed
                // d.price. ORDER BY e.area keeps one area's rows adjacent, and the loop below
                // turns each run into one OrderStatDetail.
                String strSql = "SELECT     e.area AS area," +
                            "     toothkind AS product," +
                            "     SUM(d.price) AS productsPrice," +
                            "     COUNT(toothkind) AS productsCount FROM mdetail d " +
                            "LEFT JOIN mechanic e ON e.id = d.mid " +
                            "LEFT JOIN mprocedure mp ON mp.mid = e.id AND isfinished = 0 " +
                            "LEFT JOIN hospital h ON h.name = e.hname " +
                            "WHERE 1 = 1 " + sqlCondition + " GROUP BY e.area, toothkind ORDER BY e.area";

                cmd.CommandText = strSql;  //sql语句
                cmd.Connection = con;      //连接
                rd = cmd.ExecuteReader(); //执行，返回中间临时DataReader对象

		        OrderStatDetail orderStat;
		        // The area of the run being gathered.
		        String area = "";
		        // count and price are parallel to productsListArr, and each index holds the totals
		        // of that product kind for the current area.
		        int[] count = new int[productsListArr.Count];
		        double[] price = new double[productsListArr.Count];
		        // The first row opens the first area.
		        if (rd.Read())
                {
                    area = rd["area"].ToString();

                    for (int i = 0; i < productsListArr.Count; i++)
                    {
                        // Slots are matched by exact text equality, and kinds missing from
                        // productsListArr are ignored.
                        if (rd["product"].ToString() == productsListArr[i].ToString())
                        {
                            count[i] = int.Parse(rd["productsCount"].ToString());
                            price[i] = double.Parse(rd["productsPrice"].ToString());
                        }
                    }
                }

                // Example: with productsListArr [bridge, crown] and rows (north, crown, 300, 2),
                // (north, bridge, 500, 1), (south, crown, 150, 1), north gets counts [1, 2] and
                // prices [500, 300], and south gets [0, 1] and [0, 150].
                while (rd.Read()) {

                    // The area text is compared with ==, an ordinal comparison in C#.
                    if (rd["area"].ToString() == area) {
                        for (int i = 0; i < productsListArr.Count; i++) {
                            if (rd["product"].ToString() == productsListArr[i].ToString()) {
                                count[i] = int.Parse(rd["productsCount"].ToString());
                                price[i] = double.Parse(rd["productsPrice"].ToString());
                            }
                        }
                    }else{
                        //初始化
                        orderStat = new OrderStatDetail();

                        // The finished area is stored with its two arrays.
                        orderStat.setArea(area);
                        orderStat.setProductsCount(count);
                        orderStat.setProductsPrice(price);
                        ordersStatList.Add(orderStat); //加入list对象

                        // New arrays are created for the next area instead of being zeroed, so the
                        // stored entry keeps its totals.
                        area = rd["area"].ToString();
                        count = new int[productsListArr.Count];
                        price = new double[productsListArr.Count];
                        for (int i = 0; i < productsListArr.Count; i++) {
                            if (rd["product"].ToString() == productsListArr[i].ToString()) {
                                count[i] = int.Parse(rd["productsCount"].ToString());
                                price[i] = double.Parse(rd["productsPrice"].ToString());
                            }
                        }
                    }
                }
                //初始化
                if (rd.HasRows) {
                    // HasRows is still true after the last Read when any row came back, so the
                    // last area is flushed only in that case.
                    orderStat = new OrderStatDetail();
                    orderStat.setArea(area);
                    orderStat.setProductsCount(count);
                    orderStat.setProductsPrice(price);
                    ordersStatList.Add(orderStat); //加入list对象
                }
            }
            catch (Exception e1)
            { //捕获异常
                // If the handler returns, the areas completed before the failure are returned.
                CurrentException.throwsSelectException(e1);         //查询出错异常
            }
            finally
            {
                if (con.State == System.Data.ConnectionState.Open)
                    con.Close();
            }
            // Holds one entry per area in ascending e.area order.
            return ordersStatList;
        }
        /// <summary>
        /// 获得订单统计数量金额 By 医院
        /// </summary>
        /// <param name="productsListArr">所有产品数组</param>
        /// <param name="sqlCondition">查询条件</param>
        /// <returns>返回订单统计列表</returns>
        public ArrayList getOrderStatByHospital(ArrayList productsListArr, String sqlCondition) {


            //实例化订单类
            ArrayList ordersStatList = new ArrayList();

            try {
                
                //打开数据库
                con.Open();

                // Groups by hospital name and area and orders by both, so each (hname, area) pair
                // forms one run of rows. The same hospital name in two areas gives two entries.
                String strSql = "SELECT     e.hname AS hospital," +
                            "     e.area AS area," +
                            "     toothkind AS product," +
                            "     SUM(d.price) AS productsPrice, " +
                            "COUNT(toothkind) AS productsCount FROM mdetail d " +
                            "LEFT JOIN mechanic e ON e.id = d.mid " +
                            "LEFT JOIN mprocedure mp ON mp.mid = e.id AND isfinished = 0 " +
                            "LEFT JOIN hospital h ON h.name = e.hname " +
                            "WHERE 1 = 1 " + sqlCondition + " GROUP BY e.hname, e.area, toothkind ORDER BY e.hname, e.area";
                
                cmd.CommandText = strSql;  //sql语句
                cmd.Connection = con;      //连接
                rd = cmd.ExecuteReader(); //执行，返回中间临时DataReader对象

                OrderStatDetail orderStat;
                // hosp and area together form the key of the run being gathered.
                String hosp = "";
                String area = "";
                // Arrays are parallel to productsListArr, as in getOrderStatByArea.
                int[] count = new int[productsListArr.Count];
                double[] price = new double[productsListArr.Count];
                // The first row sets the key pair and fills its slots.
                if (rd.Read()) {

                    hosp = rd["hospital"].ToString();
                    area = rd["area"].ToString();

                    for (int i = 0; i < productsListArr.Count; i++) {
                        if (rd["product"].ToString() == productsListArr[i].ToString()) {
                            count[i] = int.Parse(rd["productsCount"].ToString());
                            price[i] = double.Parse(rd["productsPrice"].ToString());
                        }
                    }
                }

                while (rd.Read()) {

                    // The run continues only when both hospital and area match. A change in either
                    // starts a new entry.
                    if (rd["hospital"].ToString() == hosp && rd["area"].ToString() == area) {
                        for (int i = 0; i < productsListArr.Count; i++) {
                            if (rd["product"].ToString() == productsListArr[i].ToString()) {
                                count[i] = int.Parse(rd["productsCount"].ToString());
                                price[i] = double.Parse(rd["productsPrice"].ToString());
                            }
                        }
                    } else {
                        //初始化
                        orderStat = new OrderStatDetail();

                        // The finished pair is stored with its count and price arrays.
                        orderStat.setHospital(hosp);
                        orderStat.setArea(area);
                        orderStat.setProductsCount(count);
                        orderStat.setProductsPrice(price);
                        ordersStatList.Add(orderStat); //加入list对象

                        hosp = rd["hospital"].ToString();
                        area = rd["area"].ToString();
                        // Fresh arrays keep the stored entry's totals separate from the next pair.
                        count = new int[productsListArr.Count];
                        price = new double[productsListArr.Count];
                        for (int i = 0; i < productsListArr.Count; i++) {
                            if (rd["product"].ToString() == productsListArr[i].ToString()) {
                                count[i] = int.Parse(rd["productsCount"].ToString());
                                price[i] = double.Parse(rd["productsPrice"].ToString());
                            }
                        }
                    }
                }
                //初始化
                if (rd.HasRows) {
                    // The last pair is flushed only when the query returned rows.
                    orderStat = new OrderStatDetail();
                    orderStat.setHospital(hosp);
                    orderStat.setArea(area);
                    orderStat.setProductsCount(count);
                    orderStat.setProductsPrice(price);
                    ordersStatList.Add(orderStat); //加入list对象
                }
            }
            catch (Exception e1)
            { //捕获异常
                // If the handler returns, the pairs completed before the failure are returned.
                CurrentException.throwsSelectException(e1);         //查询出错异常
            }
            finally
            {
                if (con.State == System.Data.ConnectionState.Open)
                    con.Close();
            }
            // Holds one entry per hospital and area, ordered by hname and then area.
            return ordersStatList;
        }
        /// <summary>
        /// 获得订单统计数量金额 By 医生
        /// </summary>
        /// <param name="productsListArr">所有产品数组</param>
        /// <param name="sqlCondition">查询条件</param>
        /// <returns>返回订单统计列表</returns>
        public ArrayList getOrderStatByDoctor(ArrayList productsListArr, String sqlCondition) {


            //实例化订单类
            ArrayList ordersStatList = new ArrayList();

            try {
                
                //打开数据库
                con.Open();

                // Groups by doctor, hospital and area, and orders by area, hospital and doctor.
                // All three key columns are in the ORDER BY, so each triple's rows are adjacent
                // and the results come out sorted by area first.
                String strSql = "SELECT     e.dname AS doctor," +
                            "     e.hname AS hospital," +
                            "     e.area AS area," +
                            "     toothkind AS product," +
                            "     SUM(d.price) AS productsPrice," +
                            "     COUNT(toothkind) AS productsCount FROM mdetail d " +
                            "LEFT JOIN mechanic e ON e.id = d.mid " +
                            "LEFT JOIN mprocedure mp ON mp.mid = e.id AND isfinished = 0 " +
                            "LEFT JOIN hospital h ON h.name = e.hname " +
                            "WHERE 1 = 1 " + sqlCondition + " GROUP BY e.dname, e.hname, e.area, toothkind ORDER BY e.area, e.hname, e.dname";

                cmd.CommandText = strSql;  //sql语句
                cmd.Connection = con;      //连接
                rd = cmd.ExecuteReader(); //执行，返回中间临时DataReader对象

                OrderStatDetail orderStat;
                // doctor, hospital and area together form the key of the run being gathered.
                String doctor = "";
                String hospital = "";
                String area = "";
                // Arrays are parallel to productsListArr. Each index holds that kind's line count
                // and summed price for the current doctor.
                int[] count = new int[productsListArr.Count];
                double[] price = new double[productsListArr.Count];
                // The first row sets the key triple and fills its slots.
                if (rd.Read()) {

                    doctor = rd["doctor"].ToString();
                    hospital = rd["hospital"].ToString();
                    area = rd["area"].ToString();

                    for (int i = 0; i < productsListArr.Count; i++) {
                        if (rd["product"].ToString() == productsListArr[i].ToString()) {
                            count[i] = int.Parse(rd["productsCount"].ToString());
                            price[i] = double.Parse(rd["productsPrice"].ToString());
                        }
                    }
                }

                while (rd.Read()) {

                    // All three fields must match to stay in the same run. The same doctor name
                    // under another hospital or area becomes a separate entry.
                    if (rd["doctor"].ToString() == doctor && rd["hospital"].ToString() == hospital && rd["area"].ToString() == area) {
                        for (int i = 0; i < productsListArr.Count; i++) {
                            if (rd["product"].ToString() == productsListArr[i].ToString()) {
                                count[i] = int.Parse(rd["productsCount"].ToString());
                                price[i] = double.Parse(rd["productsPrice"].ToString());
                            }
                        }
                    } else {
                        //初始化
                        orderStat = new OrderStatDetail();

                        // The finished triple is stored with its arrays.
                        orderStat.setDoctor(doctor);
                        orderStat.setHospital(hospital);
                        orderStat.setArea(area);
                        orderStat.setProductsCount(count);
                        orderStat.setProductsPrice(price);
                        ordersStatList.Add(orderStat); //加入list对象

                        doctor = rd["doctor"].ToString();
                        hospital = rd["hospital"].ToString();
                        area = rd["area"].ToString();
                        // New arrays are created for the next triple so the stored totals stay as
                        // they were.
                        count = new int[productsListArr.Count];
                        price = new double[productsListArr.Count];
                        for (int i = 0; i < productsListArr.Count; i++) {
                            if (rd["product"].ToString() == productsListArr[i].ToString()) {
                                count[i] = int.Parse(rd["productsCount"].ToString());
                                price[i] = double.Parse(rd["productsPrice"].ToString());
                            }
                        }
                    }
                }
                //初始化
                if (rd.HasRows) {
                    // The last triple is flushed only when the reader had rows.
                    orderStat = new OrderStatDetail();
                    orderStat.setDoctor(doctor);
                    orderStat.setHospital(hospital);
                    orderStat.setArea(area);
                    orderStat.setProductsCount(count);
                    orderStat.setProductsPrice(price);
                    ordersStatList.Add(orderStat); //加入list对象
                }
            }
            catch (Exception e1)
            { //捕获异常
                // If the handler returns, the entries completed before the failure are returned.
                CurrentException.throwsSelectException(e1);         //查询出错异常
            }
            finally
            {
                if (con.State == System.Data.ConnectionState.Open)
                    con.Close();
            }
            // Holds one entry per doctor, hospital and area triple, ordered by area, then
            // hospital, then doctor.
            return ordersStatList;
        }

   

    }
}
