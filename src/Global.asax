<%@ Application Codebehind="Global.asax.cs" Inherits="Atlantic_Project.MvcApplication" Language="C#" %>
