/*
 * Defines a fixed set of table columns for orders and their products, so that a row's values and
 * its column headers line up by position. Each column is a shared instance holding a display name
 * and a kind character: 'O' for order columns and 'P' for product columns. The static constructor
 * creates every instance and puts them in two ordered arrays: column, with the 23 order columns,
 * and columnAll, which adds the 6 product columns. orderDetail and orderDetailAll turn an
 * OrderDetail, and for the second also a ProductDetail, into string arrays in the same order as
 * those arrays, and columnInfo and columnInfoAll look up the header for a position.
 */
using System.Data.OleDb;

namespace DentalLibrary.order
{
/// <summary>
/// Works like a closed enumeration: apart from the parameterless public constructor, instances come
/// only from the static constructor, and callers compare or display the shared static instances.
/// </summary>
public class OrderColumns
    {
        #region 订单表的列集合

        /// <summary>
        /// These header texts are what ToString returns for the matching static instances. C# runs
        /// static field initializers before the static constructor body, so these values are
        /// already set when that body passes them to the private constructor.
        /// </summary>
        public static readonly string ORDER_ID = "序号";
        public static readonly string ORDER_NO = "订单号";
        public static readonly string ORDER_AREA = "地区";
        public static readonly string ORDER_HOSPITAL = "医院";
        public static readonly string ORDER_DOCTOR = "医生";
        public static readonly string ORDER_PATIENT = "患者";
        public static readonly string ORDER_ACCEPT_DATE = "收模时间";
        public static readonly string ORDER_FINISH_STATE = "完成状态";
        public static readonly string ORDER_SUB = "价格";
        public static readonly string ORDER_SALESMAN = "业务员";
        public static readonly string ORDER_DELIVER_DATE = "预交货时间";
        public static readonly string ORDER_BOX_NO = "盒号";
        public static readonly string ORDER_PAID_STATE = "付款状态";
        public static readonly string ORDER_DEPARTMENT = "当前部门";
        public static readonly string ORDER_FINISH_DATE = "完成时间";
        public static readonly string ORDER_SEND_DATE = "发货时间";
        public static readonly string ORDER_REMARK = "备注";
        public static readonly string ORDER_TYPE = "订单类型";
        public static readonly string ORDER_TRY_IN_TYPE = "试戴类型";
        public static readonly string ORDER_TRY_IN_STATE = "试戴";
        public static readonly string ORDER_IS_FREE = "免费";
        public static readonly string ORDER_REDOKIND = "返工";
        public static readonly string ORDER_CUSTOMER_NO = "客户号";


        /// <summary>
        /// Header texts for the product part of a row. They are only used by columnAll, from
        /// position 23 onward.
        /// </summary>
        public static readonly string PRODUCT_NAME = "产品名称";
        public static readonly string PRODUCT_COLOUR = "颜色";
        public static readonly string PRODUCT_PRICE = "单价";
        public static readonly string PRODUCT_MATERIAL_NAME = "贵金属";
        public static readonly string PRODUCT_MATERIAL_PRICE = "金属价格";
        public static readonly string PRODUCT_TEETH_NUMBER = "牙位";

        //下面是上面列的具体信息——由静态加载代码完成赋值

        public static readonly OrderColumns orderID; 
        /// <summary>
        /// Each of these fields is assigned once, in the static constructor, and cannot be
        /// reassigned after that because it is readonly.
        /// </summary>
        public static readonly OrderColumns orderNo;
        public static readonly OrderColumns orderArea;
        public static readonly OrderColumns orderHospital;
        public static readonly OrderColumns orderDoctor;
        public static readonly OrderColumns orderPatient;
        public static readonly OrderColumns orderAcceptdate;
        public static readonly OrderColumns orderFinishState;
        public static readonly OrderColumns orderSub;
        public static readonly OrderColumns orderSalesman;
        public static readonly OrderColumns orderDeliverdate;
        public static readonly OrderColumns orderBoxNo;
        public static readonly OrderColumns orderPaidState;
        public static readonly OrderColumns orderDepartment;
        public static readonly OrderColumns orderFinishDate;
        public static readonly OrderColumns orderSendDate;
        public static readonly OrderColumns orderRemark;
        public static readonly OrderColumns orderType;
        public static readonly OrderColumns orderTryInType;
        public static readonly OrderColumns orderTryInState;
        public static readonly OrderColumns orderIsFree;
        public static readonly OrderColumns orderRedoKind;
        public static readonly OrderColumns orderCustomerNo;

        /// <summary>
        /// Product column instances, all created with kind 'P'.
        /// </summary>
        public static readonly OrderColumns productName;
        public static readonly OrderColumns productColour;
        public static readonly OrderColumns productPrice;
        public static readonly OrderColumns productMaterialName;
        public static readonly OrderColumns productMaterialPrice;
        public static readonly OrderColumns productTeethNumber;

        /// <summary>
        /// 订单表的主要列组成部分
        /// </summary>
        public static readonly OrderColumns[] column;

        /// <summary>
        /// 统计表的列的组成部分
        /// </summary>
        public static readonly OrderColumns[] columnAll;
        #endregion

        /// <summary>
        /// Stays null for objects made with the public constructor, so ToString on such an object
        /// returns null.
        /// </summary>
        private string name;//保存显示名称
        /// <summary>
        /// Holds 'O' or 'P' for the static instances. For objects made with the public constructor
        /// it holds the default char '\0'.
        /// </summary>
        private char type;//索引列类型

        /// <summary>
        /// 私有化的构造函数 方便一次性地初始化
        /// </summary>
        /// <param name="name"></param>
        /// <param name="type"></param>
        private OrderColumns(string name,char type)
         {
             // The fields are only set here, so a column's name and kind never change after
             // construction.
             this.name = name;
             this.type = type;
         }
        /// <summary>
        /// 公共构造函数
        /// </summary>
         public OrderColumns(){
        
         }

         /// <summary>
         /// 静态的加载列信息的代码
         /// </summary>
         static OrderColumns()
        {
            // Order columns are all created with kind 'O'. getDetailType lets callers separate
            // them from product columns.
            orderID = new OrderColumns(ORDER_ID, 'O');
            orderNo = new OrderColumns(ORDER_NO, 'O');
            orderArea = new OrderColumns(ORDER_AREA,'O');
            orderHospital= new OrderColumns(ORDER_HOSPITAL,'O');
            orderDoctor = new OrderColumns(ORDER_DOCTOR,'O');
            orderPatient =new OrderColumns( ORDER_PATIENT,'O');
            orderAcceptdate=new OrderColumns(ORDER_ACCEPT_DATE,'O');
            orderFinishState = new OrderColumns(ORDER_FINISH_STATE,'O');
            orderSub = new OrderColumns(ORDER_SUB,'O');
            orderSalesman = new OrderColumns(ORDER_SALESMAN,'O');
            orderDeliverdate = new OrderColumns(ORDER_DELIVER_DATE,'O');
            orderBoxNo = new OrderColumns(ORDER_BOX_NO,'O');
            orderPaidState = new OrderColumns(ORDER_PAID_STATE,'O');
            orderDepartment = new OrderColumns(ORDER_DEPARTMENT,'O');
            orderFinishDate = new OrderColumns(ORDER_FINISH_DATE,'O');
            orderSendDate = new OrderColumns(ORDER_SEND_DATE,'O');
            orderRemark = new OrderColumns(ORDER_REMARK,'O');
            orderType =new OrderColumns( ORDER_TYPE,'O');
            orderTryInType = new OrderColumns(ORDER_TRY_IN_TYPE,'O');
            orderTryInState = new OrderColumns(ORDER_TRY_IN_STATE,'O');
            orderIsFree = new OrderColumns(ORDER_IS_FREE,'O');
            orderRedoKind = new OrderColumns(ORDER_REDOKIND,'O');
            orderCustomerNo = new OrderColumns(ORDER_CUSTOMER_NO, 'O');

            // Product columns must be created before both arrays are built, because the array
            // initializers copy the current field values. Any field not yet assigned would go into
            // the array as null.
            productName = new OrderColumns(PRODUCT_NAME,'P');
            productColour = new OrderColumns(PRODUCT_COLOUR,'P');
            productPrice = new OrderColumns(PRODUCT_PRICE,'P');
            productMaterialName = new OrderColumns(PRODUCT_MATERIAL_NAME,'P');
            productMaterialPrice = new OrderColumns(PRODUCT_MATERIAL_PRICE,'P');
            productTeethNumber = new OrderColumns(PRODUCT_TEETH_NUMBER, 'P');

            // The position of each entry must match the position of the same value in the array
            // that orderDetail builds. If you reorder, add or remove an entry, change orderDetail
            // in the same way, or headers and values will no longer line up.
            column = new OrderColumns[]
            {
                orderID,
                orderNo ,
                orderArea ,
                orderHospital,
            orderDoctor ,
            orderPatient ,
            orderAcceptdate,
            orderFinishState ,
            orderSub,
            orderSalesman ,
            orderDeliverdate ,
            orderBoxNo,
            orderPaidState ,
            orderDepartment,
            orderFinishDate ,
            orderSendDate ,
            orderRemark ,
            orderType,
            orderTryInType,
            orderTryInState,
            orderIsFree,
            orderRedoKind,
            orderCustomerNo};

            // The first 23 entries repeat column in the same order, and the 6 product columns
            // follow at positions 23 to 28. This order must match orderDetailAll.
            columnAll = new OrderColumns[]
            {
                orderID,
                orderNo ,
                orderArea ,
                orderHospital,
            orderDoctor ,
            orderPatient ,
            orderAcceptdate,
            orderFinishState ,
            orderSub,
            orderSalesman ,
            orderDeliverdate ,
            orderBoxNo,
            orderPaidState ,
            orderDepartment,
            orderFinishDate ,
            orderSendDate ,
            orderRemark ,
            orderType,
            orderTryInType,
            orderTryInState,
            orderIsFree,
            orderRedoKind,
            orderCustomerNo,
            //产品信息
            productName,
            productColour,
            productPrice,
            productMaterialName,
            productMaterialPrice,
            productTeethNumber
            };

        }

         #region 工具方法

         /// <summary>
         /// Lets an instance be shown directly as a column header. It returns the display name
         /// passed to the private constructor.
         /// </summary>
         public override string ToString()
         {
             return name;
         }
         #endregion

         /// <summary>
         /// 获得列类型是订单还是产品
         /// </summary>
         /// <returns></returns>
         public char getDetailType()
         {
             // Returns 'O' for order columns and 'P' for product columns, so callers can tell
             // whether a columnAll entry reads from the OrderDetail or the ProductDetail.
             return type;
         }

         /// <summary>
         /// 把订单的每列信息做成字符串数组
         /// </summary>
         /// <param name="od"></param>
         /// <returns></returns>
         public string[] orderDetail(OrderDetail od)
         {
             //把订单做成数组 作为索引用的object
             string[] arrayOrder = new string[]{
            od.getOrderId(),
                    od.getOrderNo(),
                    od.getOrderArea(),
                    od.getOrderHospital(),
                    od.getOrderDoctor(),
                    od.getOrderPatient(),
                    od.getOrderAcceptTime().ToString(),
                    od.getOrderFinished().ToString(),
                    od.getOrderSub().ToString(),
                    od.getOrderSalesman(),
                    od.getOrderDeliverDay().ToString(),
                    od.getOrderBoxNO(),
                    od.getOrderPaidDay().ToString(),
                    od.getOrderDept(),
                    od.getOrderFinishDate().ToString(),
                    od.getOrderSendDate().ToString(),
                    od.getOrderRemark(),
                    od.getOrderType(),
                    od.getOrderTryInType(),
                    od.getOrderTryInState(),
                    od.getOrderIsFree(),
                    od.getOrderRedoKind(),
                    od.getOrderCustomerNo()};
             // Returns a new array of 23 strings, with the same length and order as column. Values
             // that are not strings are turned into text with their own ToString. This method uses
             // no instance state, so any instance gives the same result. A null od throws
             // NullReferenceException at the first getter call.
             return arrayOrder;
         }

         /// <summary>
         /// Maps a position in the orderDetail array to its header. For example, columnInfo(0)
         /// returns orderID, whose ToString gives ORDER_ID, and this pairs with od.getOrderId() at
         /// index 0. A num outside 0 to 22 throws IndexOutOfRangeException.
         /// </summary>
         public static OrderColumns columnInfo(int num)
         {
             //索引数组
             return column[num];
         }

         /// <summary>
         /// 做成一个将金属产品也包括进去了的数组
         /// </summary>
         /// <param name="od"></param>
         /// <param name="pd"></param>
         /// <returns></returns>
         public string[] orderDetailAll(OrderDetail od, ProductDetail pd)
         {
             //把订单做成数组 作为索引用的object
             string[] arrayAll = new string[]{
            od.getOrderId(),
                    od.getOrderNo(),
                    od.getOrderArea(),
                    od.getOrderHospital(),
                    od.getOrderDoctor(),
                    od.getOrderPatient(),
                    od.getOrderAcceptTime().ToString(),
                    od.getOrderFinished().ToString(),
                    od.getOrderSub().ToString(),
                    od.getOrderSalesman(),
                    od.getOrderDeliverDay().ToString(),
                    od.getOrderBoxNO(),
                    od.getOrderPaidDay().ToString(),
                    od.getOrderDept(),
                    od.getOrderFinishDate().ToString(),
                    od.getOrderSendDate().ToString(),
                    od.getOrderRemark(),
                    od.getOrderType(),
                    od.getOrderTryInType(),
                    od.getOrderTryInState(),
                    od.getOrderIsFree(),
                    od.getOrderRedoKind(),
                    od.getOrderCustomerNo(),
            //产品信息。
            pd.getTName(),
            pd.getTColor(),
            pd.getProductPrice().ToString(),
            pd.getTMaterialName(),
            pd.getTMCount().ToString(),
            pd.getTNo()
            
            };
             // Returns 29 strings: the same 23 order values as orderDetail, then the 6 product
             // values. For example, index 23 holds pd.getTName() and index 28 holds pd.getTNo(). A
             // null od or pd throws NullReferenceException.
             return arrayAll;
         }

         /// <summary>
         /// The columnAll version of columnInfo. For example, columnInfoAll(23) returns
         /// productName, which pairs with pd.getTName() in orderDetailAll's array. Valid positions
         /// are 0 to 28, and anything else throws IndexOutOfRangeException.
         /// </summary>
         public static OrderColumns columnInfoAll(int num)
         {
             return columnAll[num];
         }
    }
}
