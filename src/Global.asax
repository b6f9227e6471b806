<%@ Application Inherits="MVCREPORT.MvcApplication" Language="C#" %>
