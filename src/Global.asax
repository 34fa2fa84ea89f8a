<%@ Application Inherits="ead_web_project.MvcApplication" %>
